namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
    using Alritra.Logging;

    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces;

    /// <summary>
    /// Concrete library reader for version 1 files.
    /// </summary>
    internal class ConcreteLibraryReaderVersion1 : LibraryBaseReaderVersion1
    {
        #region Cons/Des -------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the ConcreteLibraryReaderVersion1 class.
        /// </summary>
        internal ConcreteLibraryReaderVersion1()
            : this(null)
        {
        }

        /// <summary>
        /// The successor forms a chain of responsibility: when this reader cannot parse a file, the
        /// same file name is handed to the next reader. A null successor ends the chain.
        /// </summary>
        internal ConcreteLibraryReaderVersion1(ILibraryBaseReader successor)
        {
            this.Successor = successor;

        }

        #endregion ________________________________________________________

        #region ILibraryBaseReader Members

        /// <summary>
        /// Opens /reads the library
        /// </summary>
        /// <param name="filename">Name of file</param>
        /// <returns>null on falure, otherwise library filled with data</returns>
        public override ILibraryBase Open(string filename)
        {
            ILibraryBase library = new Library();

            Logger.WriteGeneral("Opening " + filename);
            // The base reader fills the fresh library in place and reports success as a bool, so a
            // partly filled library is discarded on failure.
            bool openResult = this.Open(filename, library);

            if (!openResult)
            {
                // With no successor the caller gets null, as the summary promises; with one, its
                // result is returned as is, including its own null.
                if (this.Successor != null)
                    return this.Successor.Open(filename);
                else
                    return null;
            }

            return library;
        }

        #endregion
    }
}
