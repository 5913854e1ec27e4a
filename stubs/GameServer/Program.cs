// Stand-in for the game's web server, which src/XNABubbleShoot/AdRequest.cs asks for the version
// check and the house ads. The game reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT),
// so every request line carries the full address. Run: GameServer PORT [DATA_FILE]; the data file,
// GameServer.txt beside the program unless given, is read again for every request, and the ad
// images it names are files beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    class Program
    {
        const string HostName = "www.games-portal.example";

        static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "GameServer.txt");
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Game server stand-in listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => Answer(client, dataFile));
            }
        }

        static void Answer(TcpClient client, string dataFile)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine();
                // The headers; a GET carries no body.
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                Uri uri = new Uri(requestLine.Split(' ')[1]);

                string version = "", priority = "", refresh = "";
                List<string[]> ads = new List<string[]>();
                foreach (string line in File.ReadAllLines(dataFile))
                {
                    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    switch (words.FirstOrDefault())
                    {
                        case "version": version = words[1]; break;
                        case "priority": priority = words[1]; break;
                        case "refresh": refresh = words[1]; break;
                        case "ad": ads.Add(new string[] { words[1], words[2] }); break;
                    }
                }

                string status = "200 OK", type = "text/plain";
                byte[] body = new byte[0];
                string[] image = ads.Find(ad => "/" + ad[0] == uri.AbsolutePath);
                if (uri.Host != HostName)
                {
                    status = "404 Not Found";
                }
                else if (uri.AbsolutePath == "/CheckNewVersionAndroid.aspx")
                {
                    // Version#Priority#Day#Month#Year#RefreshSeconds
                    DateTime today = DateTime.Today;
                    body = Encoding.UTF8.GetBytes(version + "#" + priority + "#" + today.Day + "#" + today.Month + "#" + today.Year + "#" + refresh);
                }
                else if (uri.AbsolutePath == "/Ads_Android.aspx")
                {
                    // ImageAddress#ClickAddress entries joined by ~
                    body = Encoding.UTF8.GetBytes(string.Join("~", ads.Select(ad => "http://" + HostName + "/" + ad[0] + "#" + ad[1])));
                }
                else if (image != null)
                {
                    type = "image/png";
                    body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, image[0]));
                }
                else
                {
                    status = "404 Not Found";
                }

                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                stream.Write(body);
                Console.WriteLine(requestLine + " -> " + status);
            }
        }
    }
}
