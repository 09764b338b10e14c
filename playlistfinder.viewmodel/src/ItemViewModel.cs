/*
 * Represents one found server and turns its commands into playlist work: each command hands this
 * item and a target path to the host's generate-and-save callback, so the file's content comes
 * wholly from that callback. Play writes to a temporary file and opens it with the shell, Save
 * reuses the configured path, and Save As asks the user first. Extra host actions are bound to
 * this item through closures.
 */
namespace playlistfinder.viewmodel {
	using System;
	using System.Collections.Generic;
    using System.Linq;

	using Microsoft.Win32;

	using playlistfinder.contract.ui;
	using playlistfinder.helper.command;

	using System.Windows;
	using System.Windows.Input;
	using System.Diagnostics;
	using System.IO;

	public class ItemViewModel : IItemViewModel {
		private readonly string playlistPfad;
		private readonly Action<IItemViewModel, string> generateAndSavePlaylist;
		private readonly Action<IItemViewModel> updateDdns;

		public ItemViewModel(string ip, int port, string info, string httpServer, string playlistPfad, Action<IItemViewModel, string> generateAndSavePlaylist, Action<IItemViewModel> updateDdns, IEnumerable<Tuple<string, Action<IItemViewModel>>> customActions) {
			Ip = ip;
			Port = port;
			Info = info;
			HttpServer = httpServer.ToLower();

			// Items that carry info start out selected, while empty or whitespace info leaves them
			// unselected.
			if (!string.IsNullOrWhiteSpace(Info)) { IsSelected = true; }

			this.playlistPfad = playlistPfad;
			this.generateAndSavePlaylist = generateAndSavePlaylist;
			this.updateDdns = updateDdns;

			PlayCmd = new ActionCommand(Play);
			SaveCmd = new ActionCommand(Save);
			SaveAsCmd = new ActionCommand(SaveAs);
			// Its availability check is true only when a DDNS callback was supplied.
			UpdateDdnsCmd = new ActionCommand(UpdateDdns, () => this.updateDdns != null);

			// Each tuple becomes an always-enabled action whose callback receives this item, and
			// with no tuples given the list stays null.
			if (customActions != null) { CustomAction = customActions.Select(x => new CustomActionViewModel(x.Item1, (() => x.Item2(this)), (() => true))).ToList<ICustomActionViewModel>(); }
		}

		public string Ip { get; private set; }
		public int Port { get; private set; }
		public string Info { get; private set; }
		public string HttpServer { get; private set; }
		public bool IsSelected { get; set; }

		public ICommand PlayCmd { get; private set; }
		public ICommand SaveCmd { get; private set; }
		public ICommand SaveAsCmd { get; private set; }
		public ICommand UpdateDdnsCmd { get; private set; }
		public IList<ICustomActionViewModel> CustomAction { get; private set; }

		private void Play() {
			var ext = Path.GetExtension(playlistPfad);
			var tmpPath = string.Format("{0}.{1}", Path.GetTempFileName(), ext);
			generateAndSavePlaylist(this, tmpPath);
			Process.Start(tmpPath);
		}

		private void Save() { generateAndSavePlaylist(this, playlistPfad); }

		private void SaveAs() {
			var ext = Path.GetExtension(playlistPfad);

			var sfd = new SaveFileDialog {
				DefaultExt = ext,
				Filter = string.Format("files {0}|*{0}", ext),
				InitialDirectory = Path.GetDirectoryName(playlistPfad),
				FileName = string.Format("{0}_{1}_{2}", Path.GetFileNameWithoutExtension(playlistPfad), Ip, Port),
			};
			var dlgStatus = sfd.ShowDialog();

			// ShowDialog returns a nullable result, so the playlist is written only when the user
			// confirmed.
			if (dlgStatus.HasValue && dlgStatus.Value) { generateAndSavePlaylist(this, sfd.FileName); }
		}

		private void UpdateDdns() { updateDdns(this); }
	}
}
