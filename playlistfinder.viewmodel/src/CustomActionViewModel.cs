/*
 * Pairs a description with a command built from an action and its availability check, letting a
 * view list and run one host-supplied action.
 */
namespace playlistfinder.viewmodel {
	using System;
	using System.Windows.Input;

	using playlistfinder.contract.ui;
	using playlistfinder.helper.command;

	public class CustomActionViewModel : ICustomActionViewModel {
		public CustomActionViewModel(string description, Action action, Func<bool> canExecute) {
			Description = description;
			ExecuteCmd = new ActionCommand(action, canExecute);
		}

		public string Description { get; private set; }

		public ICommand ExecuteCmd { get; private set; }
	}
}
