using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Patmulgen.WinApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Patmulgen.Tests
{
	/// <summary>
	/// Drives frmMain as the program joins it: the form is created and loaded, its private
	/// controls and handlers are reached by reflection, and the real clipboard is used.
	/// </summary>
	public class JobTests
	{
		const BindingFlags	cPrivate	= BindingFlags.NonPublic | BindingFlags.Instance;

		internal static readonly string Pattern	= string.Concat(new string[] {
			"10000", "01000", "00100", "00010", "00001", "11000", "01100", "00110",
			"00011", "10001", "11100", "01110", "00111", "10011", "11001", "11110",
			"01111", "10111", "11011", "11101", "11111", "10100", "01010", "00101",
			"10010", "01001", "10110", "01011", "10101", "11010", "01101", "00000" });

		internal static string DrumsPreset(string sequence)
		{
			return "<preset-selection contraption-class=\"Drums\">\n<property index=\"3\" name=\"Sequence\"><string>" + sequence + "</string></property>\n</preset-selection>";
		}

		/// <summary>
		/// frmMain lists the Presets folder beside the running exe, which in a test run is the
		/// test host's; the test run makes that folder as the build makes it beside Patmulgen.exe.
		/// </summary>
		internal static string PresetFolder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Presets")).FullName;
		}

		internal static frmMain Open()
		{
			PresetFolder();
			frmMain form	= new frmMain();
			form.Show();
			return form;
		}

		internal static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, cPrivate).GetValue(target);
		}

		internal static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, cPrivate).Invoke(target, args);
		}

		[Fact]
		public void GenerateVariationReversesTheClipboardSequence()
		{
			using (frmMain form = Open())
			{
				Get<ComboBox>(form, "cbVariationType1").SelectedItem	= "Reverse Slice Order";
				Clipboard.SetDataObject(DrumsPreset(Pattern), true);
				Call(form, "btnGenerateVariation_Click", form, EventArgs.Empty);
				string reversed	= string.Empty;
				for (int i = 7; i >= 0; i--)
				{
					reversed	+= Pattern.Substring(i * 20, 20);
				}
				Assert.Equal(DrumsPreset(reversed), Clipboard.GetText());
				Assert.Equal("Drum variation generated successfully. ", Get<StatusBarPanel>(form, "statusBarPanel1").Text);
			}
		}
	}
}
