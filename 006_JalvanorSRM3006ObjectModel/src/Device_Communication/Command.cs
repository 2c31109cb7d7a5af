/*
 * Base for device commands: a subclass puts the request text, ending in ';', into Tx, the caller
 * stores the reply in Rx and then calls validate. validate strips CR and LF, requires a trailing
 * ';', splits the reply at commas into Fields while keeping quoted text together, and treats the
 * last field as the error code, which must be 0. Subclasses override validate, call the base
 * first, check their own Fields and report a bad field through Failed, which sets the 1-based
 * ParameterErrorIndex. getMessageReadState tells a reader when enough characters have arrived.
 * validate rewrites Rx in place, so afterwards Rx no longer holds the raw reply.
 */
using System.IO.Ports;
using System;
using System.Collections.Generic ;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public abstract class Command : ICommand
    {
        private IItemBase _item;
        private string _rx;
        private string _tx;
        private int _timeout;
        private string[] _fields;
        protected bool _isResponseValid;
        protected bool _invalidDeviceDetected;
        protected bool _binaryResponseExpected;
        protected int _errorCodeId;
        private int _parameterErrorIndex;

        protected Command() : this(null)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="Command"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        protected Command(IItemBase item)
        {
            Item = item;
            // The default timeout is 5000 ms, and callers can change it through Timeout.
            _timeout = 5000;
            _invalidDeviceDetected = false;
            _binaryResponseExpected = false;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void initialize()
        {
        }

        /// <summary>
        /// Validates Rx data of IDevice.
        /// </summary>
        /// <returns>True if Validation succeeded, false otherwise</returns>
        public virtual bool validate()
        {
            // Results are reset on every call, so a command reused for a second reply keeps
            // nothing from the first; _errorCodeId stays -1 if the reply is rejected before a code
            // is parsed.
            _isResponseValid = false;
            _parameterErrorIndex = 0;
            _errorCodeId = -1;
            // Line breaks are removed before the end check, so a reply ending in ';' followed by
            // CR and LF still passes it.
            ReplaceControlCharactersInRx();
            if (!CheckEndOfResponse())
            {
                return false;
            }
            // For example, 3,"A","B","C",0; gives the Fields 3, A, B, C and 0 once the quotes are
            // removed, and the last field holds the error code.
            ExtractFields();
            _errorCodeId = ExtractErrorCode();
            if (_errorCodeId < 0)
            {
                // Fields.Length is the 1-based position of the last field, so the error-code field
                // itself is reported, in the same numbering that Failed uses.
                _parameterErrorIndex = Fields.Length;
                return false;
            }
            // Only error code 0 counts as success; any other parsed code fails validation but is
            // kept for ErrorCode and ErrorCodeId.
            if (!CheckErrorCode(_errorCodeId))
            {
                _parameterErrorIndex = Fields.Length;
                return false;
            }
            return true;
        }

        public bool IsResponseValid => _isResponseValid;

        /// <summary>Gets the state of the message read.</summary>
        /// <param name="aRx">The rx.</param>
        /// <returns></returns>
        public virtual MessageReadState getMessageReadState(char[] aRx)
        {
            // The state becomes Complete as soon as a ';' appears anywhere in the buffer, not only
            // at its end; an empty buffer stays Incomplete.
            MessageReadState readState = MessageReadState.Incomplete;
            foreach (char ch in aRx)
            {
                if (ch == ';')
                {
                    readState = MessageReadState.Complete;
                }
            }
            return readState;
        }

        public ErrorCode ErrorCode
        {
            get
            {
                // Maps the numeric id to the ErrorCode member with the same value, and ids with no
                // member give InvalidErrorCode. This includes the -1 set when no code could be
                // parsed. Before validate runs, the id is 0.
                string enumName = Enum.GetName(typeof(ErrorCode), _errorCodeId);
                if (string.IsNullOrEmpty(enumName))
                {
                    return ErrorCode.InvalidErrorCode;
                }
                return (ErrorCode)Enum.Parse(typeof(ErrorCode), enumName);
            }
        }

        public int ErrorCodeId
        {
            get { return _errorCodeId; }
        }

        public bool BinaryResponseExpected
        {
            get { return _binaryResponseExpected; }
        }

        public string EndOfCommand => ";";

        /// <summary>
        /// Gets the flag if command was send to invalid device.
        /// </summary>
        /// <value>The invalid flag.</value>
        public bool InvalidDeviceDetected
        {
            get { return _invalidDeviceDetected; }
        }

        public IItemBase Item
        {
            get
            {
                return _item;
            }
            protected set
            {
                _item = value;
            }
        }

        public string Rx
        {
            get
            {
                return _rx;
            }
            set
            {
                _rx = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout in ms
        /// </summary>
        /// <value>The timeout.</value>
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// This is the 1-based index of the field that failed, and 0 means none; for example,
        /// Failed(2) stores 3.
        /// </summary>
        public int ParameterErrorIndex
        {
            set { _parameterErrorIndex = value; }
            get { return _parameterErrorIndex; }
        }

        /// <summary>
        /// Gets the name of the parameter error.
        /// </summary>
        public string ParameterErrorName
        {
            get
            {
                // Subtracting one maps back to the 0-based ProtocolParameter value; Enum.GetName
                // returns null for a value with no member, so index 0 gives null unless -1 is
                // defined.
                return Enum.GetName(typeof(ProtocolParameter), ParameterErrorIndex - 1);
            }
        }

        public string Tx
        {
            get
            {
                return _tx;
            }
            set
            {
                _tx = value;
            }
        }

        protected string[] Fields => _fields;

        internal int NumberFields
        {
            get
            {
                // Returns zero until ExtractFields has run for the first time.
                if (_fields == null)
                {
                    return (0);
                }
                return _fields.Length;
            }
        }

        private int ExtractErrorCode()
        {
            int errorCode;
            // The last field holds the error code; having no field, or text that is not an
            // integer, gives -1, which validate treats as failure.
            int lastIndex = Fields.Length - 1;
            if (lastIndex < 0)
            {
                errorCode = -1;
            }
            else if (!Int32.TryParse(Fields[lastIndex], out errorCode))
            {
                errorCode = -1;
            }
            return errorCode;
        }

        /// <summary>
        /// Extracts the fields.
        /// </summary>
        protected virtual void ExtractFields()
        {
            // Removes every ';' in Rx, not only the final one, and writes the result back to Rx.
            Rx = Rx.Replace(EndOfCommand, String.Empty);
            List<string> metaParas = new List<string>();
            ExtractFieldsWithStringDetection(metaParas);
            string[] paras = metaParas.ToArray();
            _fields = new string[paras.Length];
            // _fields is sized from the split count so that CorrectFields can fill it in the same
            // order.
            CorrectFields(paras);
        }

        protected virtual void CorrectFields(string[] paras)
        {
            int i = 0;
            foreach (string metaPara in paras)
            {
                string metaParaTrimmed = metaPara.Trim();
                // The quote characters are joined into one pattern, a single double quote by
                // default, and every occurrence is removed from the trimmed field, so "ABC"
                // becomes ABC. An empty pattern is skipped because string.Replace rejects an empty
                // old value.
                string pattern = new string(GetDefiningStringArray());
                string metaParaTrimmedClean;
                if (String.IsNullOrEmpty(pattern))
                {
                    metaParaTrimmedClean = metaParaTrimmed;
                }
                else
                {
                    metaParaTrimmedClean = metaParaTrimmed.Replace(pattern, String.Empty);
                }
                _fields[i] = metaParaTrimmedClean;
                i++;
            }
        }

        protected virtual void ReplaceControlCharactersInRx()
        {
            Rx = Rx.Replace("\n", String.Empty);
            Rx = Rx.Replace("\r", String.Empty);
        }

        /// <summary>
        /// Extracts the fields using '' as defining string block. Between ' can be a ',' without string splitting.
        /// </summary>
        /// <param name="metaParas"></param>
        private void ExtractFieldsWithStringDetection(List<string> metaParas)
        {
            int currentIndex = 0;
            int found = -1;
            int found2 = -1;
            bool stringExtraction = true;
            char[] whereToFind = GetDefiningStringArray();
            char[] fieldSeparator = GetSeparatorArray();
            StringParserBoostHelper stringHelper = new StringParserBoostHelper(Rx);
            while (stringExtraction)
            {
                // Each index the helper returns ends one field, which runs from just after the
                // previous index (found2, starting at -1) up to it; per the summary, commas inside
                // quotes do not split.
                found = stringHelper.GetNextIndexOfAny(fieldSeparator, whereToFind);
                if (found < 0)
                {
                    // A negative index means no separator is left, so the rest of Rx becomes the
                    // final field; every pass adds a field, so at least one is always produced.
                    metaParas.Add(Rx.Substring(currentIndex, (Rx.Length - currentIndex)));
                    stringExtraction = false;
                    currentIndex = found + 1;
                }
                else
                {
                    metaParas.Add(Rx.Substring(found2 + 1, (found - found2 - 1)));
                    found2 = found;
                    currentIndex = found + 1;
                }
            }
        }

        private bool IsBetweenStringSeparation(int sep, int start, int end)
        {
            if (start < 0)
            {
                return false;
            }
            if (sep > start && sep < end)
            {
                return true;
            }
            return false;
        }

        protected char[] GetSeparatorArray()
        {
            char[] fieldSeparator = new char[] { ',' };
            return fieldSeparator;
        }

        protected virtual char[] GetDefiningStringArray()
        {
            char[] whereToFind = new char[] { '\"' };
            return whereToFind;
        }

        protected bool CheckEndOfResponse()
        {
            // This runs after line breaks are stripped but before splitting, because ExtractFields
            // removes the ';'.
            if (Rx.EndsWith(EndOfCommand))
            {
                return true;
            }
            return false;
        }

        protected bool CheckErrorCode(int errorcode)
        {
            if (errorcode == 0)
            {
                return true;
            }
            return false;
        }

        protected void ResetFields()
        {
            // Leaves Fields empty rather than null, so Fields.Length is 0.
            _fields = new string[] { };
        }

        protected bool Failed(int aIndex)
        {
            // Stores the 0-based field index as 1-based and returns false, so callers can write
            // return Failed(i).
            ParameterErrorIndex = aIndex + 1;
            return false;
        }
    }
}
