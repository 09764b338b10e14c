/*
 * Holds one runnable action as a display description plus the full command path; both are set once
 * by the constructor, since the setters are private.
 */
namespace playlistfinder.customaction.model
{
    using playlistfinder.contract.model;

    public class CustomAction : ICustomAction
    {
        public CustomAction(string description, string fullCommandPath)
        {
            this.Description = description;
            this.FullCommandPath = fullCommandPath;
        }

        public string Description { get; private set; }

        public string FullCommandPath { get; private set; }
    }
}
