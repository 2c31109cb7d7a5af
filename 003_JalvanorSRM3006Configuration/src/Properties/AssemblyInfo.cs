using System.Runtime.CompilerServices;

// The tests drive the presenters' internal steps below the dialogs that block.
[assembly: InternalsVisibleTo("Jalvanor.SRM3006.Tests")]
