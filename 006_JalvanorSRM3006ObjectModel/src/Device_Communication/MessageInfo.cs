namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
		/// <summary>
		/// Kommunikationsergebnis
		/// </summary>
		public class CommunicationResult
		{
			/// <summary>
			/// der Standardkonstruktor
			/// </summary>
			public CommunicationResult() : this(new MessageInfo(), false)
			{
			}

			/// <summary>
			/// Erzeugt eine Instanz
			/// </summary>
			/// <param name="message">eine Message im Kommuniationsobjekt</param>
			/// <param name="result">der Result Wert</param>
			public CommunicationResult(MessageInfo message, bool result)
			{
				// Message is assigned before Result, so the clearing in the Result setter acts on
				// the message passed in.
				Message = message;
				Result = result;
			}

			private MessageInfo _message;

			/// <summary>
			/// Meldung im Falle eines Fehlers
			/// </summary>
			public MessageInfo Message
			{
				get
				{
					return _message;
				}
				set
				{
					_message = value;
				}
			}

			private bool _result;

			/// <summary>
			/// Gibt an, ob die letzte Kommunikation ohne Fehler verlaufen ist
			/// bzw. ob der letzte Send/Receive Befehl erfolgreich waren 
			/// </summary>
			public bool Result
			{
				get
				{
					return _result;
				}
				set
				{
					_result = value;
					// A successful result clears the caption and text of the current message,
					// while a failure leaves any existing message untouched.
					if (value)
					{
						/*Kommunikation hat geklappt, damit Status von 
						 evtl. vorher aufgetretenem Fehler zurücksetzen*/
						_message.Caption = string.Empty;
						_message.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Meldung im Falle eines Fehlers
		/// </summary>
		public class MessageInfo
		{
			/// <summary>
			/// Both fields start empty, so a new message reads as having no error.
			/// </summary>
			private string _caption = string.Empty;

			/// <summary>
			/// Titel der Meldung
			/// </summary>
			public string Caption
			{
				get
				{
					return _caption;
				}
				set
				{
					_caption = value;
				}
			}

			private string _text = string.Empty;

			/// <summary>
			/// Textinhalt der Meldung
			/// </summary>
			public string Text
			{
				get
				{
					return _text;
				}
				set
				{
					_text = value;
				}
			}
		}
}
