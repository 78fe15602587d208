// Stands in for the Infragistics OptionSet: a named group of mutually exclusive state buttons.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An option set; state buttons name it by key (StateButtonTool.OptionSetKey).
	/// </summary>
	public class OptionSet
	{
		private string m_Key;

		public OptionSet(string key)
		{
			m_Key = key;
		}

		public string Key { get { return m_Key; } }
	}

	/// <summary>
	/// The option sets of a toolbars manager.
	/// </summary>
	public class OptionSetsCollection
	{
		private List<OptionSet> m_Items = new List<OptionSet>();

		public void Add(OptionSet optionSet)
		{
			m_Items.Add(optionSet);
		}
	}
}
