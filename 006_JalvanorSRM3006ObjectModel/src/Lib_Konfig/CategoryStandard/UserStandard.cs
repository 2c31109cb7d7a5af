/*
 * Marks user-defined standards by putting the prefix "USR_" on long names and "U_" on short names
 * before the base validation runs, and makes clones come back as UserStandard instances.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    [Serializable]
    public class UserStandard : Standard
    {
        public static readonly string UserPraefix = "USR_";
        public static readonly string UserPraefixShortName = "U_";

        #region Konstruktoren

        public UserStandard() {}
        public UserStandard(string longname) : base(longname) 
        {
            
        }

        #endregion

        /// <summary>
        /// A name shorter than the prefix, or one not starting with it, gets the prefix put in
        /// front: "Foo" becomes "USR_Foo", while "USR_Foo" stays as it is. Nothing is cut here.
        /// </summary>
        protected override string GetModifiedLongnameValue(string longname)
        {
            if (longname.Length < UserPraefix.Length)
            {
                longname = UserPraefix + longname;
            }
            else if(longname.Substring(0, UserPraefix.Length) != UserPraefix)
            {
                longname = UserPraefix + longname;
            }
            return base.GetModifiedLongnameValue(longname);
        }

        /// <summary>
        /// A name without the prefix is cut to 8 characters behind it, so the result fits the
        /// 10-character limit: "Standard" becomes "U_Standard", "Calibration1" becomes
        /// "U_Calibrat", and "X" becomes "U_X". A name that already starts with "U_" is left alone
        /// and can still fail the length check.
        /// </summary>
        protected override string GetModifiedShortName(string shortname)
        {
            if (shortname.Length < UserPraefixShortName.Length)
            {
                shortname = UserPraefixShortName + shortname;
            }
            else if (shortname.Substring(0, UserPraefixShortName.Length) != UserPraefixShortName)
            {
                shortname = UserPraefixShortName +
                            shortname.Substring(0,
                                                shortname.Length > MaxCharsForShortname - UserPraefixShortName.Length
                                                    ? MaxCharsForShortname - UserPraefixShortName.Length
                                                    : shortname.Length);
            }
            return base.GetModifiedShortName(shortname);
        }

        protected override IStandard CreateNew()
        {
            return new UserStandard();
        }
    }
}
