// Stand-in for the remote log web service that LogException calls: an HTTP endpoint on this machine
// that takes the SOAP 1.1 LogMessage request, records the application, error message and user message
// it carries, and answers a LogMessageResponse whose LogMessageResult is true.
namespace LogService {
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Text;
  using System.Xml.Linq;

  public class LogServiceStandIn {
    private static readonly XNamespace Tempuri = "http://tempuri.org/";
    private const string Response =
      "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
      "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
      "<LogMessageResponse xmlns=\"http://tempuri.org/\"><LogMessageResult>true</LogMessageResult></LogMessageResponse>" +
      "</soap:Body></soap:Envelope>";

    private readonly HttpListener listener = new HttpListener();
    private readonly List<string[]> messages = new List<string[]>();

    /// <summary>Called with application, error message and user message for each message received.</summary>
    public event Action<string[]> Received;

    /// <param name="prefix">For example http://127.0.0.1:8123/</param>
    public void Start(string prefix) {
      listener.Prefixes.Add(prefix);
      listener.Start();
      listener.BeginGetContext(OnContext, null);
    }

    public void Stop() {
      listener.Close();
    }

    /// <summary>Each message received so far: application, error message, user message.</summary>
    public List<string[]> Messages {
      get { lock (messages) return new List<string[]>(messages); }
    }

    private void OnContext(IAsyncResult result) {
      HttpListenerContext context;
      try {
        context = listener.EndGetContext(result);
        listener.BeginGetContext(OnContext, null);
      } catch (Exception) {
        return; // the listener was stopped
      }
      HttpListenerResponse response = context.Response;
      try {
        XElement request = XDocument.Load(context.Request.InputStream).Descendants(Tempuri + "LogMessage").FirstOrDefault();
        if (request == null) {
          response.StatusCode = 400;
          return;
        }
        string[] message = new string[] {
          (string)request.Element(Tempuri + "p_sApplication"),
          (string)request.Element(Tempuri + "p_sErrorMessage"),
          (string)request.Element(Tempuri + "p_sUserMessage") };
        lock (messages) messages.Add(message);
        if (Received != null) Received(message);
        byte[] body = Encoding.UTF8.GetBytes(Response);
        response.ContentType = "text/xml; charset=utf-8";
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
      } catch (Exception) {
        response.StatusCode = 400;
      } finally {
        response.Close();
      }
    }

    /// <summary>
    /// Usage: LogService.StandIn.exe [prefix] [record file]. Prints each message received and, with a
    /// record file, appends it there as one tab-separated line.
    /// </summary>
    public static void Main(string[] args) {
      string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8123/";
      string file = args.Length > 1 ? args[1] : null;
      LogServiceStandIn service = new LogServiceStandIn();
      service.Received += delegate (string[] message) {
        string line = string.Join("\t", message);
        Console.WriteLine(line);
        if (file != null) File.AppendAllText(file, line + Environment.NewLine);
      };
      service.Start(prefix);
      Console.WriteLine("Log service stand-in listening on " + prefix);
      System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
  }
}
