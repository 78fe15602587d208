// Stands in for the Infragistics UltraDateTimeEditor: a date and time picker.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A date/time picker whose Value is an object (a DateTime) and whose format may name {date}.
	/// </summary>
	public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
	{
		private string m_FormatString;
		private string m_MaskInput;

		/// <summary>The date and time shown, as a DateTime.</summary>
		public new object Value
		{
			get { return base.Value; }
			set
			{
				if (value is DateTime)
					base.Value = (DateTime)value;
			}
		}

		/// <summary>The display format; {date} stands for the short date pattern.</summary>
		public string FormatString
		{
			get { return m_FormatString; }
			set
			{
				m_FormatString = value;
				Format = DateTimePickerFormat.Custom;
				CustomFormat = value.Replace("{date}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
			}
		}

		/// <summary>The input mask; kept, the format governs editing.</summary>
		public string MaskInput { get { return m_MaskInput; } set { m_MaskInput = value; } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
