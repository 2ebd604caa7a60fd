// Stand-in for the launcher's patch and web server and for the game server's port: serves the files of
// its data folder over HTTP, keeps the accounts that api/register.php creates in memory, and accepts and
// closes every TCP connection on port 54230 so that the launcher's status check sees the server online.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

string dataFolder = Path.Combine(AppContext.BaseDirectory, "data");
var accounts = new HashSet<string>();

var gamePort = new TcpListener(IPAddress.Loopback, 54230);
gamePort.Start();
new Thread(() => { while (true) gamePort.AcceptTcpClient().Close(); }) { IsBackground = true }.Start();

var listener = new HttpListener();
listener.Prefixes.Add("http://localhost:8080/");
listener.Start();
Console.WriteLine($"Serving {dataFolder} on http://localhost:8080/, game server port 54230 on 127.0.0.1");

while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    var response = context.Response;
    string path = request.Url!.AbsolutePath;
    Console.WriteLine($"{request.HttpMethod} {path}");

    byte[] body;
    if (request.HttpMethod == "POST" && path == "/api/register.php")
    {
        using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
        string username = HttpUtility.ParseQueryString(reader.ReadToEnd())["username"] ?? "";
        body = Encoding.UTF8.GetBytes(accounts.Add(username)
            ? "{\"success\":true}"
            : "{\"success\":false,\"error\":\"Username already taken\"}");
        response.ContentType = "application/json";
    }
    else
    {
        string file = Path.Combine(dataFolder, Uri.UnescapeDataString(path).TrimStart('/'));
        if (File.Exists(file))
        {
            body = File.ReadAllBytes(file);
        }
        else
        {
            response.StatusCode = 404;
            body = Encoding.UTF8.GetBytes("Not found");
        }
    }
    response.ContentLength64 = body.Length;
    response.OutputStream.Write(body);
    response.Close();
}
