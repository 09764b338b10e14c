/*
 * Does a caller's part for the libraries: reads a playlist with PlaylistParser, makes one
 * ItemViewModel per server given as ip:port, saves a playlist for each through SaveCmd with the
 * server's address in place of the proxy's, and runs the custom actions found beside the exe.
 */
using System;
using System.IO;
using System.Linq;

using playlistfinder.contract.ui;
using playlistfinder.customaction;
using playlistfinder.playlistparser;
using playlistfinder.viewmodel;

namespace playlistfinder.example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: playlistfinder.example.exe PLAYLIST IP:PORT...");
                return 1;
            }

            var parser = new PlaylistParser();
            var ergebnis = parser.ParsePlaylist(File.ReadAllLines(args[0]));
            Console.WriteLine("proxy: {0}:{1}", ergebnis.Ip, ergebnis.Port);

            var customActions = new CustomActionAdapter().GetCustomActions()
                .Select(a => Tuple.Create<string, Action<IItemViewModel>>(a.Description,
                    item => Console.WriteLine("action {0}: {1} {2}:{3}", a.Description, a.FullCommandPath, item.Ip, item.Port)))
                .ToList();

            foreach (var server in args.Skip(1))
            {
                var ipUndPort = server.Split(':');
                var playlistPfad = Path.GetFullPath(string.Format("{0}_{1}_{2}{3}",
                    Path.GetFileNameWithoutExtension(args[0]), ipUndPort[0], ipUndPort[1], Path.GetExtension(args[0])));

                var item = new ItemViewModel(ipUndPort[0], int.Parse(ipUndPort[1]), server, "", playlistPfad,
                    (i, pfad) =>
                    {
                        File.WriteAllText(pfad, ergebnis.MaskedPlaylist
                            .Replace(parser.GetIpPlaceHolder(), i.Ip)
                            .Replace(parser.GetPortPlaceHolder(), i.Port.ToString()));
                        Console.WriteLine("saved: {0}", pfad);
                    },
                    null, customActions);

                item.SaveCmd.Execute(null);
                foreach (var action in item.CustomAction) { action.ExecuteCmd.Execute(null); }
            }
            return 0;
        }
    }
}
