// Plain stand-in for the project server: GET <address><key> answers that project as JSON, an unknown key 404.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

public class ProjectServer
{
    public readonly Dictionary<string, Project> projects = new();
    public readonly string address;

    public ProjectServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                context.Response.StatusCode = projects.TryGetValue(context.Request.Url.LocalPath[1..], out var project) ? 200 : 404;
                context.Response.Close(JsonSerializer.SerializeToUtf8Bytes(project, new JsonSerializerOptions { IncludeFields = true }), false);
            }
        });
    }
}
