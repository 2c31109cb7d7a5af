/*
 * Requests one service table from the device by its long name and fills the given table from the
 * reply. The constructor marks the table invalid and builds the query. validate checks the reply,
 * takes the short name and confirms the long name. It then reads a count of services, followed by
 * four fields per service, and adds one entry for each. The table's IsDataValid flag becomes true
 * only when every entry was parsed and added.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    class GetServiceTableCmd : Command
    {
        #region DataIndizes
        /// <summary>
        /// Reply layout: short name, long name and service count, then per service the start
        /// frequency, end frequency, resolution bandwidth and service name.
        /// </summary>
        private const int MinFieldSize = 4;
        private const int FieldSizePerService = 4;
        private const int indexShortName = 0;
        private const int indexLongName = 1;
        private const int indexNumberServices = 2;
        private const int FirstServiceTableEntryIndex = 3;

        private const int indexFreqLow = 0;
        private const int indexFreqHigh = 1;
        private const int indexRbw = 2;
        private const int indexServiceName = 3;
        #endregion

        public GetServiceTableCmd(IServiceTable serviceTable)
            : base(serviceTable)
        {
            if (serviceTable == null)
            {
                throw new ArgumentException();
            }

            serviceTable.IsDataValid = false;

            // For a table whose long name is Band A, the query reads SRV_DS? "Band A" plus the
            // end-of-command marker.
            Tx = "SRV_DS? \"" + serviceTable.LongName + "\"" + EndOfCommand;
        }

        //+++++++++++++++  Validate Response +++++++++++++++++++

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            if (Fields.Length < MinFieldSize) //4
            {
                return false;
            }

            IServiceTable lServiceTable = Item as IServiceTable;

            if (lServiceTable == null)
            {
                return false;
            }

            // Reset again so a reply that fails part-way leaves the table marked invalid, though
            // entries added before the failure remain in Services.
            lServiceTable.IsDataValid = false;

            try
            {
                //set short name
                lServiceTable.ShortName = Fields[indexShortName];

                //long name must match the requested table
                if (lServiceTable.LongName != Fields[indexLongName])
                {
                    return Failed(indexLongName);
                }

                // A non-numeric count throws, and the catch below turns that into false.
                int lNumberOfServices = Convert.ToInt32(Fields[indexNumberServices]);
                for (int lServiceIndex = 0;
                         lServiceIndex < lNumberOfServices;
                         lServiceIndex++)
                {
                    // Service i starts at 3 plus 4 times i: the first at field 3, the second at
                    // field 7.
                    int lFieldIndex = FirstServiceTableEntryIndex + lServiceIndex *
                                                                      FieldSizePerService;

                    double lFrequencyStart;
                    // Numbers are parsed with the communication format provider rather than the
                    // current culture, so the decimal separator does not depend on local settings.
                    if (!double.TryParse(Fields[lFieldIndex],
                                         CommunicationFormatProvider.NumberStyle,
                                         CommunicationFormatProvider.NumberFormatProvider,
                                          out lFrequencyStart))
                    {
                        return Failed(lFieldIndex);
                    }
                    double lFrequencyEnd;
                    if (!double.TryParse(Fields[lFieldIndex + 1],
                                         CommunicationFormatProvider.NumberStyle,
                                         CommunicationFormatProvider.NumberFormatProvider,
                                         out lFrequencyEnd))
                    {
                        return Failed(lFieldIndex + 1);
                    }
                    double lRbw;
                    if (!double.TryParse(Fields[lFieldIndex + 2],
                                         CommunicationFormatProvider.NumberStyle,
                                         CommunicationFormatProvider.NumberFormatProvider,
                                         out lRbw))
                    {
                        return Failed(lFieldIndex + 2);
                    }
                    string lServiceName = Fields[lFieldIndex + 3];

                    // All three frequencies are stored in hertz, and each entry's resolution
                    // bandwidth is set to individual mode.
                    IServiceTableEntry lServiceEntry = new ServiceTableEntry(
                        //FreqStart
                        lFrequencyStart,
                        UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz),
                        //Fend
                        lFrequencyEnd,
                        UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz),
                        //Rbw
                        lRbw,
                        UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz),

                        lServiceName,
                        RbwSetMode.Individual
                    );

                    if (!lServiceTable.Services.TryAdd(lServiceEntry))
                    {
                        return Failed(lFieldIndex + 2);
                    }

                }

            }
            catch
            {
                return false;
            }
            lServiceTable.IsDataValid = true;
            return true;

        }

    }
}
