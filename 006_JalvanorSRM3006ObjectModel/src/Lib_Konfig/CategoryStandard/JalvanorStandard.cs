/*
 * Represents a standard that produces editable UserStandard copies of itself. CreateUserStandard
 * copies the single parts into a new UserStandard, then gives it the longest prefix of this
 * standard's long name that the rename accepts. CreateNew returns an empty JalvanorStandard for
 * the base class to fill.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    [Serializable]
    public class JalvanorStandard : Standard, Interfaces.IJalvanorStandard
    {
        #region c'tor

        /// <summary>
        /// This constructor can be used for serialization.
        /// </summary>
        public JalvanorStandard() : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the JalvanorStandard class. 
        /// </summary>
        /// <param name="longname">long name of the class</param>
        public JalvanorStandard(string longname)
            : base(longname)
        {
        }

        #endregion

        #region IJalvanorStandard Members

        protected override Interfaces.IStandard CreateNew()
        {
            return new JalvanorStandard();
        }

        public Interfaces.IStandard CreateUserStandard()
        {
            Interfaces.IStandard userstd = new UserStandard();
            // The single parts are copied before any rename is attempted, so whichever name is
            // accepted ends up on an already populated standard.
            this.SetSameSingleParts(userstd);

            // Tries ever shorter prefixes, starting with the full name. For "ABC", the attempts
            // are "ABC", "AB" and "A". An empty long name skips the loop entirely.
            for (int cropsize = 0; cropsize < this.LongName.Length; cropsize++)
            {
                string candidate = this.LongName.Substring(0, this.LongName.Length - cropsize);
                if (((Interfaces.IStandardInternal)userstd).TryRenameItem(candidate))
                {
                    return userstd;
                }
            }
            // Reached when TryRenameItem refused every prefix. The populated UserStandard is then
            // discarded and the caller receives null.
            return null;
        }
        #endregion
    }
}
