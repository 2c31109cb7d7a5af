namespace Jalvanor.SRM3006.Infrastructure.Interface.Constants
{
    /// <summary>
    /// Topic names shared by the shell and the modules; each module derives its own list from this
    /// one. The value of each constant is its name.
    /// </summary>
    public class EventTopicNames
    {
        /// <summary>Another area (Configuration, Database, Extras, AddOn) was selected; EventArgs&lt;string&gt;.</summary>
        public const string OnAreaSelectionChanged = "OnAreaSelectionChanged";
        /// <summary>The language was changed; EventArgs&lt;string&gt;.</summary>
        public const string OnLanguageChanged = "OnLanguageChanged";
        /// <summary>Another communication interface or port was selected.</summary>
        public const string OnComPortSelectionChanged = "OnComPortSelectionChanged";
        /// <summary>The list of communication interfaces or ports changed.</summary>
        public const string OnComPortCollectionChanged = "OnComPortCollectionChanged";
        /// <summary>The communication interface was opened; EventArgs&lt;string&gt; with the progress text.</summary>
        public const string OnSelectedInterfaceOpened = "OnSelectedInterfaceOpened";
        /// <summary>The communication interface was closed.</summary>
        public const string OnSelectedInterfaceClosed = "OnSelectedInterfaceClosed";
        /// <summary>New progress for the main status bar; EventArgs&lt;int&gt;.</summary>
        public const string OnMainStatusbarChanged = "OnMainStatusbarChanged";
        /// <summary>A status message; EventArgs&lt;string&gt;.</summary>
        public const string StatusUpdate = "StatusUpdate";
        /// <summary>An error status message; EventArgs&lt;string&gt;.</summary>
        public const string StatusUpdateError = "StatusUpdateError";
        /// <summary>The main layout is reset.</summary>
        public const string OnResetLayout = "OnResetLayout";
        /// <summary>The layout of the configuration area is reset.</summary>
        public const string OnResetLayoutConfiguration = "OnResetLayoutConfiguration";
        /// <summary>The layout of the database area is reset.</summary>
        public const string OnResetLayoutDatabase = "OnResetLayoutDatabase";

        /// <summary>
        /// Initializes a new instance of the <see cref="EventTopicNames"/> class.
        /// </summary>
        public EventTopicNames()
        {
        }
    }
}
