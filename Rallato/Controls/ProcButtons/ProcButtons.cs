using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Rallato.Controls.ProcButtons
{
	/// <summary>
	/// Buttons that each stand for one or more procedure codes; a click charts them. The buttons
	/// are kept for the practice in ProcButtons.txt in the program folder, one a line: the
	/// caption, a tab, the codes separated by commas. Setup() edits them.
	/// </summary>
	public class ProcButtons : UserControl
	{
		#region Fields
		public const string FILE_NAME = "ProcButtons.txt";
		private FlowLayoutPanel m_panel;
		#endregion

		/// <summary>The user clicked a button: its codes are to be charted.</summary>
		public event ProcessProcedures ProcessProceduresEvent;

		public ProcButtons()
		{
			m_panel = new FlowLayoutPanel();
			m_panel.Dock = DockStyle.Fill;
			m_panel.AutoScroll = true;
			Controls.Add(m_panel);
			Size = new Size(300, 200);
			LoadButtons();
		}

		#region Public methods
		/// <summary>
		/// Lets the user edit the buttons, then keeps and shows them.
		/// </summary>
		public void Setup()
		{
			using (ProcButtonsSetupForm form = new ProcButtonsSetupForm(ReadDefinitions()))
			{
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				WriteDefinitions(form.Definitions);
			}
			LoadButtons();
		}
		#endregion

		#region Private methods
		private static string FilePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME); }
		}

		/// <summary>
		/// The kept buttons, each a string[] of the caption followed by its codes.
		/// </summary>
		private static ArrayList ReadDefinitions()
		{
			ArrayList definitions = new ArrayList();
			if (!File.Exists(FilePath))
				return definitions;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int tab = line.IndexOf('\t');
				if (tab <= 0)
					continue;
				ArrayList parts = new ArrayList();
				parts.Add(line.Substring(0, tab));
				foreach (string code in line.Substring(tab + 1).Split(','))
				{
					if (code.Trim().Length > 0)
						parts.Add(code.Trim());
				}
				definitions.Add((string[])parts.ToArray(typeof(string)));
			}
			return definitions;
		}

		private static void WriteDefinitions(ArrayList definitions)
		{
			ArrayList lines = new ArrayList();
			foreach (string[] definition in definitions)
				lines.Add(definition[0] + "\t" + string.Join(",", definition, 1, definition.Length - 1));
			File.WriteAllLines(FilePath, (string[])lines.ToArray(typeof(string)));
		}

		private void LoadButtons()
		{
			m_panel.Controls.Clear();
			foreach (string[] definition in ReadDefinitions())
			{
				Button button = new Button();
				button.Text = definition[0];
				button.AutoSize = true;
				string[] codes = new string[definition.Length - 1];
				Array.Copy(definition, 1, codes, 0, codes.Length);
				button.Tag = codes;
				button.Click += new EventHandler(Button_Click);
				m_panel.Controls.Add(button);
			}
		}
		#endregion

		#region Event handlers
		private void Button_Click(object sender, EventArgs e)
		{
			string[] codes = (string[])((Button)sender).Tag;
			if (codes.Length > 0 && ProcessProceduresEvent != null)
				ProcessProceduresEvent(this, codes);
		}
		#endregion
	}
}
