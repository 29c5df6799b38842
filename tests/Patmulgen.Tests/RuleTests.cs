/*
 * Calls frmMain's private GenerateVariation directly on the shared 160-character pattern, one step
 * type at a time. Probabilities are forced to 0 or 100 so each result is fixed and can be built by
 * hand. Vary always reconfigures the first step of the form's live model and passes it in. The
 * other tests go through the button and toolbar handlers to check the chain of four steps, the
 * status messages, and the overwrite and write-failure dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Patmulgen.WinApp;
using Xunit;

namespace Patmulgen.Tests
{
	/// <summary>
	/// The rules the jobs rest on: each step type of GenerateVariation on a known pattern with
	/// probabilities of 0 or 100, the channel merge, the chain of four steps, the track bar
	/// positions, and the error paths of Generate Variation and Save.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// One step with every channel off.
		/// </summary>
		const string	cEmptyStep	= "00000";

		/// <summary>
		/// Step index runs from 0 to 31.
		/// </summary>
		static string Step(int index)
		{
			return JobTests.Pattern.Substring(index * 5, 5);
		}

		/// <summary>
		/// With a length of 20 the pattern gives eight slices, index 0 to 7.
		/// </summary>
		static string Slice(int index, int length)
		{
			return JobTests.Pattern.Substring(index * length, length);
		}

		static string Vary(frmMain form, Patmulgen.Model.VariationConfigVariationType type, int numberOfSlices)
		{
			// This changes step 0 of the live model, so settings from an earlier call in the same
			// test carry over to later calls.
			Patmulgen.Model.VariationConfig step	= JobTests.Preset(form).VariationConfigs.VariationConfig[0];
			step.VariationType	= type;
			step.NumberOfSlices	= numberOfSlices;
			return (string)JobTests.Call(form, "GenerateVariation", JobTests.Pattern, step);
		}

		static string Status(frmMain form)
		{
			return JobTests.Get<StatusBarPanel>(form, "statusBarPanel1").Text;
		}

		[Fact]
		public void StepTypesChangeThePatternAsWritten()
		{
			using (frmMain form = JobTests.Open())
			{
				Patmulgen.Model.VariationTypeSettings settings	= JobTests.Preset(form).VariationTypeSettings;
				// Probabilities of 100 or 0 make every random choice certain.
				settings.RepeaterParameters.RepeatProbability						= 100;
				settings.RepeaterParameters.NumberOfRepeats							= 1;
				settings.SliceOrderRandiomizerParameters.RandomizationProbability	= 0;
				settings.RandomBreaksParameters.SilenceProbability					= 100;
				// Each group of two slices repeats the slice written last, from the original order.
				Assert.Equal(Slice(0, 20) + Slice(0, 20) + Slice(1, 20) + Slice(1, 20) + Slice(3, 20) + Slice(3, 20) + Slice(5, 20) + Slice(5, 20),
					Vary(form, Patmulgen.Model.VariationConfigVariationType.Repeater, 8));
				// With a randomization probability of 0, the slice order stays as it is.
				Assert.Equal(JobTests.Pattern, Vary(form, Patmulgen.Model.VariationConfigVariationType.Slice_Order_Randomizer, 8));
				// With a silence probability of 100, all four 40-character slices become silent.
				Assert.Equal(new string('0', 160), Vary(form, Patmulgen.Model.VariationConfigVariationType.Random_Breaks, 4));
				Assert.Equal(new string('0', 160), Vary(form, Patmulgen.Model.VariationConfigVariationType.Clear_Slices, 8));
				Assert.Equal(JobTests.Pattern, Vary(form, Patmulgen.Model.VariationConfigVariationType.Bypass, 8));
			}
		}

		[Fact]
		public void SlowDownKeepsTheFirstStepsOfEachSliceWithGapsAndWarnsOnShortSlices()
		{
			using (frmMain form = JobTests.Open())
			{
				Patmulgen.Model.SlowDownSlicesParameters slowDown	= JobTests.Preset(form).VariationTypeSettings.SlowDownSlicesParameters;
				slowDown.SlowDownProbability	= 100;
				slowDown.SlowDownBy				= 200;
				string plain	= string.Empty;
				string tapeStop	= string.Empty;
				for (int slice = 0; slice < 4; slice++)
				{
					// SlowDownBy 200 on four 40-character slices keeps the first four of each
					// slice's eight steps and follows each one with an empty step.
					plain		+= Step(8 * slice) + cEmptyStep + Step(8 * slice + 1) + cEmptyStep + Step(8 * slice + 2) + cEmptyStep + Step(8 * slice + 3) + cEmptyStep;
					// With tape stop the gaps grow: the first two kept steps get one empty step
					// each and the third gets two, so only three steps fit in the eight.
					tapeStop	+= Step(8 * slice) + cEmptyStep + Step(8 * slice + 1) + cEmptyStep + cEmptyStep + Step(8 * slice + 2) + cEmptyStep + cEmptyStep;
				}
				Assert.Equal(plain, Vary(form, Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices, 4));
				slowDown.EnableTapeStop			= true;
				Assert.Equal(tapeStop, Vary(form, Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices, 4));
				Assert.DoesNotContain("Warning", Status(form));
				// At 32 slices each slice is a single step, too short to slow down, so the pattern
				// passes through unchanged and a warning is added to the status.
				Assert.Equal(JobTests.Pattern, Vary(form, Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices, 32));
				Assert.EndsWith("Warning: Slices are to short for the \"Slow Down\" variation. ", Status(form));
			}
		}

		[Fact]
		public void DisabledChannelsKeepTheSourceCharacters()
		{
			using (frmMain form = JobTests.Open())
			{
				Patmulgen.Model.ChannelConfig channels	= JobTests.Preset(form).VariationConfigs.VariationConfig[0].ChannelConfig;
				channels.Channel1Enabled	= false;
				channels.Channel3Enabled	= false;
				string expected	= string.Empty;
				for (int i = 0; i < 160; i++)
				{
					// With channels 1 and 3 off, offsets 0 and 2 of each step keep the source
					// character and Clear Slices zeroes the other offsets.
					expected	+= (i % 5 == 0 || i % 5 == 2) ? JobTests.Pattern[i] : '0';
				}
				Assert.Equal(expected, Vary(form, Patmulgen.Model.VariationConfigVariationType.Clear_Slices, 8));
			}
		}

		[Fact]
		public void GenerateRunsTheFourStepsInOrder()
		{
			using (frmMain form = JobTests.Open())
			{
				Patmulgen.Model.VariationConfig[] steps	= JobTests.Preset(form).VariationConfigs.VariationConfig;
				JobTests.Preset(form).VariationTypeSettings.SlowDownSlicesParameters.SlowDownProbability	= 100;
				// Step 1 slows the whole pattern as one slice, step 2 reverses two slices, step 3
				// keeps its starting type, and step 4 clears with all four channels off.
				steps[0].VariationType	= Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices;
				steps[0].NumberOfSlices	= 1;
				steps[1].VariationType	= Patmulgen.Model.VariationConfigVariationType.Reverse_Slice_Order;
				steps[1].NumberOfSlices	= 2;
				steps[3].VariationType	= Patmulgen.Model.VariationConfigVariationType.Clear_Slices;
				steps[3].ChannelConfig.Channel1Enabled	= false;
				steps[3].ChannelConfig.Channel2Enabled	= false;
				steps[3].ChannelConfig.Channel3Enabled	= false;
				steps[3].ChannelConfig.Channel4Enabled	= false;
				string slowed	= string.Empty;
				for (int r = 0; r < 16; r++)
				{
					slowed	+= Step(r).Substring(0, 4) + "0" + cEmptyStep;
				}
				Clipboard.SetDataObject(JobTests.DrumsPreset(JobTests.Pattern), true);
				JobTests.Call(form, "btnGenerateVariation_Click", form, EventArgs.Empty);
				// Reversing two 80-character slices swaps the halves of the slowed pattern.
				Assert.Equal(JobTests.DrumsPreset(slowed.Substring(80) + slowed.Substring(0, 80)), Clipboard.GetText());
			}
		}

		[Fact]
		public void GenerateReportsAClipboardWithoutText()
		{
			using (frmMain form = JobTests.Open())
			{
				// An empty clipboard produces a status message and no exception.
				Clipboard.Clear();
				JobTests.Call(form, "btnGenerateVariation_Click", form, EventArgs.Empty);
				Assert.Equal("No text was found in the clipboard. ", Status(form));
			}
		}

		[Fact]
		public void TrackBarPositionIsTheBinaryLogarithmAndAnOddValueIsNoted()
		{
			using (frmMain form = JobTests.Open())
			{
				// The status is cleared so that only messages from these calls can appear.
				JobTests.Get<StatusBarPanel>(form, "statusBarPanel1").Text	= string.Empty;
				Assert.Equal(0, JobTests.Call(form, "CalculateTrackBarValue", 1));
				Assert.Equal(3, JobTests.Call(form, "CalculateTrackBarValue", 8));
				Assert.Equal(string.Empty, Status(form));
				// 3 is not a power of two; it still gives position 1, and an error is written to
				// the status.
				Assert.Equal(1, JobTests.Call(form, "CalculateTrackBarValue", 3));
				Assert.Equal("Error: Incorrect value detected. ", Status(form));
			}
		}

		[Fact]
		public void SaveAsksBeforeOverwritingAndReportsAFileThatCannotBeWritten()
		{
			File.WriteAllText(JobTests.PresetFile("OverwriteCheck"), "kept");
			using (frmMain form = JobTests.Open())
			{
				string question	= null;
				string error	= null;
				// The second answer handles the overwrite question that follows the name dialog,
				// and answering No must leave the old content in place.
				using (JobTests.Answer(JobTests.TypeName("OverwriteCheck"), box => { question = box.Text; box.DialogResult = DialogResult.No; }))
				{
					JobTests.ClickToolBar(form, "tbtnSavePreset");
				}
				Assert.Equal("Overwrite Preset Confirmation", question);
				Assert.Equal("kept", File.ReadAllText(JobTests.PresetFile("OverwriteCheck")));
				// The name points into a folder that does not exist, so writing the file fails and
				// an error box is shown.
				using (JobTests.Answer(JobTests.TypeName("NoSuchFolder/Check"), box => { error = box.Text; box.DialogResult = DialogResult.OK; }))
				{
					JobTests.ClickToolBar(form, "tbtnSavePreset");
				}
				Assert.Equal("Save Preset Error", error);
			}
			File.Delete(JobTests.PresetFile("OverwriteCheck"));
		}
	}
}
