/*
 * Builds the SU_LIST? query for the setups stored on the device. Once a reply has been split into
 * fields, it checks the reply's shape and fills the Setups list of the library object passed to
 * the constructor. The reply starts with the setup count, followed by that many names and one more
 * field. Each name becomes a new Setup added in order, and validate returns false on any mismatch.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups
{
   /// <summary>
   /// Command to get the list of currently stored setups
   /// </summary>
   internal class GetSetupListCmd : Command
   {
      #region Fields

      private const int FieldIndexNumberSetups = 0;
      /// <summary>
      /// The count field plus one trailing field, so a reply with no setups still has two fields.
      /// </summary>
      private const int MinFieldLength = 2;

      #endregion
      #region Constructors
      /// <summary>
      /// Constructor
      /// </summary>
      public GetSetupListCmd(ILibraryBase configuration)
         : base(configuration)
      {
          // A null library is rejected here because validate needs an ILibraryBase to add the
          // parsed setups to.
          if (configuration == null)
          {
              throw new ArgumentException();
          }
          Tx = "SU_LIST?" + EndOfCommand;
      }
      #endregion

      #region Overrides of Command

      /// <summary>
      /// Validates this instance.
      /// </summary>
      /// <returns></returns>
      public override bool validate()
      {
         if (base.validate() == false)
            return false;

         if (Fields.Length<MinFieldLength) // minimum number of fields that must exist
            return false;

         int numberSetupEntrys;
         if (int.TryParse(Fields[FieldIndexNumberSetups], out numberSetupEntrys) == false)
            return false;
         // For example, a count of 3 needs exactly 5 fields, with names at indices 1 to 3. A
         // negative count can never match, because at least 2 fields are present.
         if (Fields.Length != MinFieldLength+numberSetupEntrys) // should match number of setups
            return false;

         ILibraryBase libraryBase = Item as ILibraryBase;
         if (libraryBase == null)
            return false;

         // read all fields of comma separated answers
         for (int i = 1; i <= numberSetupEntrys; i++)
         {
             // If a Setup cannot be built the method returns false, while setups added in earlier
             // iterations stay in the list.
             try
             {
                 string setupName = Fields[i];
                 ISetup setup = new Setup(setupName);
                 libraryBase.Setups.Add(setup);
             }
             catch (Exception)
             {
                 return false;
             }
         }
         return true;
      }

      #endregion
   }
}
