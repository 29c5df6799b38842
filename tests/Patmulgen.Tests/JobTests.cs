/*
 * Runs each job of frmMain end to end: filling the drop-downs, listing, saving, loading, deleting
 * and refreshing presets, generating a variation through the clipboard, the about box and
 * always-on-top. The helpers open the form, reach its private fields and handlers by reflection,
 * and wrap a 160-character sequence in Drums preset text. The tests share the real Presets folder
 * and clipboard, so parallel runs are off and each test deletes the files it writes. Answer must
 * start before a handler that opens a modal dialog, because that handler blocks in the dialog's
 * loop until a timer step closes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Patmulgen.WinApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Patmulgen.Tests
{
	/// <summary>
	/// One test for each job. frmMain is created and loaded as the program does it; its private
	/// controls and handlers are reached by reflection, and the real clipboard, Presets folder and
	/// XmlSerializer are used. Modal dialogs are answered by a timer that runs in their loop.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// If a name does not match a private instance field or method, the lookup returns null and
		/// the helpers below throw NullReferenceException.
		/// </summary>
		const BindingFlags	cPrivate	= BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Thirty-two steps of five channel characters, 160 in all. Every five-character
		/// combination of 0 and 1 appears exactly once, so any moved, repeated or cleared step
		/// shows up in a comparison.
		/// </summary>
		internal static readonly string Pattern	= string.Concat(new string[] {
			"10000", "01000", "00100", "00010", "00001", "11000", "01100", "00110",
			"00011", "10001", "11100", "01110", "00111", "10011", "11001", "11110",
			"01111", "10111", "11011", "11101", "11111", "10100", "01010", "00101",
			"10010", "01001", "10110", "01011", "10101", "11010", "01101", "00000" });

		/// <summary>
		/// The smallest clipboard text the generator treats as a drums preset: the Drums
		/// contraption class and a Sequence string property.
		/// </summary>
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
			// CreateDirectory returns the existing folder when it is already there, so repeated
			// calls just give back its path.
			return Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Presets")).FullName;
		}

		internal static string PresetFile(string name)
		{
			return Path.Combine(PresetFolder(), name + ".xml");
		}

		/// <summary>
		/// The folder must exist before the constructor lists it, and Show raises Load so the
		/// controls are filled as they are in the program.
		/// </summary>
		internal static frmMain Open()
		{
			PresetFolder();
			frmMain form	= new frmMain();
			form.Show();
			return form;
		}

		/// <summary>
		/// Reads the field from the runtime type of target, and the cast throws if T is the wrong
		/// type.
		/// </summary>
		internal static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, cPrivate).GetValue(target);
		}

		/// <summary>
		/// An exception thrown inside the invoked method reaches the caller wrapped in
		/// TargetInvocationException.
		/// </summary>
		internal static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, cPrivate).Invoke(target, args);
		}

		/// <summary>
		/// The form's live model object: tests change it directly and read it back, so they see
		/// exactly what the handlers write.
		/// </summary>
		internal static Patmulgen.Model.Preset Preset(frmMain form)
		{
			return Get<Patmulgen.Model.Preset>(form, "_preset");
		}

		/// <summary>
		/// Runs each step on the next modal form that opens, in order.
		/// </summary>
		internal static Timer Answer(params Action<Form>[] steps)
		{
			Timer	timer	= new Timer();
			int		next	= 0;
			Form	last	= null;
			timer.Interval	= 50;
			// The timer ticks inside the modal loop of ShowDialog. Each tick hands the next step
			// to the first modal form not already handled, and remembering the last form stops a
			// dialog that is still closing from getting a second step.
			timer.Tick		+= delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form != last && next < steps.Length)
					{
						last	= form;
						steps[next++](form);
						return;
					}
				}
			};
			timer.Start();
			// The caller disposes the timer through using once the handler returns, which ends the
			// answering.
			return timer;
		}

		internal static Action<Form> Reply(DialogResult result)
		{
			// Setting DialogResult on a modal form closes it with that result.
			return form => form.DialogResult = result;
		}

		internal static Action<Form> TypeName(string name)
		{
			// Pressing AcceptButton, which is OK in frmSavePreset, closes the save dialog with
			// DialogResult.OK after the name is typed.
			return form => { Get<TextBox>(form, "txtPresetName").Text = name; form.AcceptButton.PerformClick(); };
		}

		internal static List<string> TreeNames(frmMain form)
		{
			// Lists only top-level node texts, in tree order.
			List<string> names	= new List<string>();
			foreach (TreeNode node in Get<TreeView>(form, "tvPresets").Nodes)
			{
				names.Add(node.Text);
			}
			return names;
		}

		internal static void SelectNode(frmMain form, string name)
		{
			TreeView tree	= Get<TreeView>(form, "tvPresets");
			// If no node matches, the selection is left as it was; if several match, the last one
			// is selected.
			foreach (TreeNode node in tree.Nodes)
			{
				if (node.Text == name)
				{
					tree.SelectedNode	= node;
				}
			}
		}

		internal static void ClickToolBar(frmMain form, string button)
		{
			// The event args carry the ToolBarButton field itself, because the handler tells the
			// buttons apart by that object.
			Call(form, "tblPresets_ButtonClick", form, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(form, button)));
		}

		[Fact]
		public void StartFillsTheDropDownsAndListsThePresets()
		{
			string folder	= PresetFolder();
			// Deleting the folder first shows that opening the form creates it again and lists
			// nothing.
			Directory.Delete(folder, true);
			using (frmMain form = new frmMain())
			{
				form.Show();
				Assert.True(Directory.Exists(folder));
				Assert.Empty(TreeNames(form));
			}
			// A preset is listed by its file name without .xml, even when the file holds only an
			// empty Preset element.
			File.WriteAllText(PresetFile("StartCheck"), "<Preset />");
			using (frmMain form = Open())
			{
				string[] types	= { "Bypass", "Repeater", "Slice Order Randomizer", "Random Breaks", "Reverse Slice Order", "Slow Down Slices", "Clear Slices" };
				foreach (string comboBox in new string[] { "cbVariationType1", "cbVariationType2", "cbVariationType3", "cbVariationType4" })
				{
					Assert.Equal(types, Get<ComboBox>(form, comboBox).Items.Cast<object>());
					Assert.Equal("Bypass", Get<ComboBox>(form, comboBox).SelectedItem);
				}
				List<string> files	= new List<string>();
				foreach (string file in Directory.GetFiles(PresetFolder(), "*.xml"))
				{
					files.Add(Path.GetFileNameWithoutExtension(file));
				}
				Assert.Contains("StartCheck", files);
				// The tree must list the files in the same order that Directory.GetFiles returns
				// them.
				Assert.Equal(files, TreeNames(form));
			}
			File.Delete(PresetFile("StartCheck"));
		}

		[Fact]
		public void StepControlsStoreTheirValuesAndEnableTheUsedParameterBox()
		{
			using (frmMain form = Open())
			{
				// VariationConfig[2] is the third step, wired to the controls whose names end in
				// 3.
				Patmulgen.Model.VariationConfig step	= Preset(form).VariationConfigs.VariationConfig[2];
				Get<ComboBox>(form, "cbVariationType3").SelectedItem	= "Random Breaks";
				// Track bar position 5 stores 2 to the 5th, which is 32 slices.
				Get<TrackBar>(form, "tbrNumberOfSlices3").Value			= 5;
				Get<CheckBox>(form, "cbxVC3Ch2").Checked				= false;
				Assert.Equal(Patmulgen.Model.VariationConfigVariationType.Random_Breaks, step.VariationType);
				Assert.Equal(32, step.NumberOfSlices);
				Assert.False(step.ChannelConfig.Channel2Enabled);
				// Choosing Random Breaks enables only its own parameter box.
				Assert.True(Get<GroupBox>(form, "gbRandomBreaks").Enabled);
				Assert.False(Get<GroupBox>(form, "gbRepeater").Enabled);
				Assert.False(Get<GroupBox>(form, "gbSliceOrderRandomizer").Enabled);
				Assert.False(Get<GroupBox>(form, "gbSlowDown").Enabled);
			}
		}

		[Fact]
		public void ParameterBarsStoreTheirValuesAndWriteTheirLabels()
		{
			using (frmMain form = Open())
			{
				Patmulgen.Model.VariationTypeSettings settings	= Preset(form).VariationTypeSettings;
				Get<TrackBar>(form, "tbrSlowDownBy").Value			= 3;
				// Position 3 shows 800 % and position 1 shows 200 %; both fit 100 times 2 to the
				// position, and that value is what SlowDownBy stores.
				Assert.Equal("800 %", Get<Label>(form, "lblSlowDownBy").Text);
				Get<TrackBar>(form, "tbrSlowDownBy").Value			= 1;
				Assert.Equal("200 %", Get<Label>(form, "lblSlowDownBy").Text);
				Assert.Equal(200, settings.SlowDownSlicesParameters.SlowDownBy);
				Get<TrackBar>(form, "tbrRepeatProbability").Value	= 30;
				Assert.Equal("30 %", Get<Label>(form, "lblRepeatProbability").Text);
				Assert.Equal(30, settings.RepeaterParameters.RepeatProbability);
				Get<CheckBox>(form, "cbxEnableTapeStop").Checked	= true;
				Assert.True(settings.SlowDownSlicesParameters.EnableTapeStop);
			}
		}

		[Fact]
		public void GenerateVariationReplacesTheClipboardSequence()
		{
			using (frmMain form = Open())
			{
				Get<ComboBox>(form, "cbVariationType1").SelectedItem	= "Reverse Slice Order";
				Clipboard.SetDataObject(DrumsPreset(Pattern), true);
				Call(form, "btnGenerateVariation_Click", form, EventArgs.Empty);
				// With the step's starting slice count of eight, the 160 characters form eight
				// 20-character slices, so the reversed text takes them from index 7 down to 0.
				string reversed	= string.Empty;
				for (int i = 7; i >= 0; i--)
				{
					reversed	+= Pattern.Substring(i * 20, 20);
				}
				Assert.Equal(DrumsPreset(reversed), Clipboard.GetText());
				Assert.Equal("Drum variation generated successfully. ", Get<StatusBarPanel>(form, "statusBarPanel1").Text);

				// Text with a contraption class other than Drums is left on the clipboard
				// unchanged; only the status text changes.
				Clipboard.SetDataObject("<preset-selection contraption-class=\"Bass\">" + Pattern, true);
				Call(form, "btnGenerateVariation_Click", form, EventArgs.Empty);
				Assert.Equal("<preset-selection contraption-class=\"Bass\">" + Pattern, Clipboard.GetText());
				Assert.Equal("No drums preset in clipboard. ", Get<StatusBarPanel>(form, "statusBarPanel1").Text);
			}
		}

		[Fact]
		public void SaveWritesThePresetUnderTheTypedName()
		{
			// Removes any file left from an earlier run, so the file read below comes from this
			// save.
			File.Delete(PresetFile("SaveCheck"));
			using (frmMain form = Open())
			{
				Get<ComboBox>(form, "cbVariationType2").SelectedItem	= "Slow Down Slices";
				// The timer starts before the click, because the handler blocks in the save
				// dialog's modal loop.
				using (Answer(TypeName("SaveCheck")))
				{
					ClickToolBar(form, "tbtnSavePreset");
				}
				Patmulgen.Model.Preset saved;
				using (StreamReader reader = new StreamReader(PresetFile("SaveCheck")))
				{
					saved	= (Patmulgen.Model.Preset)new XmlSerializer(typeof(Patmulgen.Model.Preset)).Deserialize(reader);
				}
				Assert.Equal("SaveCheck", saved.PresetName);
				Assert.Equal(Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices, saved.VariationConfigs.VariationConfig[1].VariationType);
				// A setting the test never touched is saved too, here the starting
				// SlowDownProbability of 50.
				Assert.Equal(50, saved.VariationTypeSettings.SlowDownSlicesParameters.SlowDownProbability);
				Assert.Contains("SaveCheck", TreeNames(form));
			}
			File.Delete(PresetFile("SaveCheck"));
		}

		[Fact]
		public void LoadSetsTheControlsAndLeavesThePresetOnABrokenFile()
		{
			using (frmMain form = Open())
			{
				// The first form only writes a preset with non-default values through the same
				// serializer; a second form then loads that file.
				Patmulgen.Model.Preset preset	= Preset(form);
				preset.PresetName										= "LoadCheck";
				preset.VariationConfigs.VariationConfig[0].VariationType	= Patmulgen.Model.VariationConfigVariationType.Clear_Slices;
				preset.VariationConfigs.VariationConfig[0].NumberOfSlices	= 4;
				preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel2Enabled	= false;
				preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownBy			= 400;
				using (StreamWriter writer = new StreamWriter(PresetFile("LoadCheck")))
				{
					new XmlSerializer(typeof(Patmulgen.Model.Preset)).Serialize(writer, preset);
				}
			}
			// This XML is cut off, so deserializing it fails.
			File.WriteAllText(PresetFile("BrokenCheck"), "<Preset><VariationConfigs>");
			using (frmMain form = Open())
			{
				SelectNode(form, "LoadCheck");
				Call(form, "tvPresets_DoubleClick", form, EventArgs.Empty);
				Assert.Equal("Clear Slices", Get<ComboBox>(form, "cbVariationType1").SelectedItem);
				// NumberOfSlices 4 shows as track bar position 2, its binary logarithm.
				Assert.Equal(2, Get<TrackBar>(form, "tbrNumberOfSlices1").Value);
				Assert.False(Get<CheckBox>(form, "cbxVC1Ch2").Checked);
				Assert.Equal("400 %", Get<Label>(form, "lblSlowDownBy").Text);
				Assert.Equal("Patmulgen - LoadCheck", form.Text);

				Patmulgen.Model.Preset loaded	= Preset(form);
				string title	= null;
				SelectNode(form, "BrokenCheck");
				// The error box is answered with OK, and its title is recorded for the check
				// below.
				using (Answer(box => { title = box.Text; box.DialogResult = DialogResult.OK; }))
				{
					Call(form, "tvPresets_DoubleClick", form, EventArgs.Empty);
				}
				Assert.Equal("Load Preset Error", title);
				// After the failed load, the form still holds the same Preset instance rather than
				// a partly read one.
				Assert.Same(loaded, Preset(form));
			}
			File.Delete(PresetFile("LoadCheck"));
			File.Delete(PresetFile("BrokenCheck"));
		}

		[Fact]
		public void DeleteRemovesThePresetFileOnlyAfterYes()
		{
			File.WriteAllText(PresetFile("DeleteCheck"), "<Preset />");
			using (frmMain form = Open())
			{
				SelectNode(form, "DeleteCheck");
				// Answering No keeps the file; only Yes deletes it and removes its node from the
				// tree.
				using (Answer(Reply(DialogResult.No)))
				{
					ClickToolBar(form, "tbtnDeletePreset");
				}
				Assert.True(File.Exists(PresetFile("DeleteCheck")));
				using (Answer(Reply(DialogResult.Yes)))
				{
					ClickToolBar(form, "tbtnDeletePreset");
				}
				Assert.False(File.Exists(PresetFile("DeleteCheck")));
				Assert.DoesNotContain("DeleteCheck", TreeNames(form));
			}
		}

		[Fact]
		public void RefreshListsAPresetAddedLater()
		{
			File.Delete(PresetFile("RefreshCheck"));
			using (frmMain form = Open())
			{
				// The file is written after the form opened, so the tree does not show it until
				// Refresh is clicked.
				File.WriteAllText(PresetFile("RefreshCheck"), "<Preset />");
				Assert.DoesNotContain("RefreshCheck", TreeNames(form));
				ClickToolBar(form, "tbtnRefresh");
				Assert.Contains("RefreshCheck", TreeNames(form));
			}
			File.Delete(PresetFile("RefreshCheck"));
		}

		[Fact]
		public void AboutShowsTheVersionAndFadesOutOnAClick()
		{
			using (frmMain form = Open())
			{
				string version	= null;
				// Reads the version label, then calls the about box's click handler, which has to
				// close the box for btnAbout_Click to return.
				using (Answer(about => { version = Get<Label>(about, "lblVersionInfo").Text; Call(about, "About_Click", about, EventArgs.Empty); }))
				{
					Call(form, "btnAbout_Click", form, EventArgs.Empty);
				}
				Assert.Equal("v1.0 build 0 revision 0", version);
			}
		}

		[Fact]
		public void AlwaysOnTopSetsTopMost()
		{
			using (frmMain form = Open())
			{
				// Checking and unchecking the box turns TopMost on and off.
				Get<CheckBox>(form, "cbAlwaysOnTop").Checked	= true;
				Assert.True(form.TopMost);
				Get<CheckBox>(form, "cbAlwaysOnTop").Checked	= false;
				Assert.False(form.TopMost);
			}
		}
	}
}
