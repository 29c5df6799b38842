/*
 * Turns a drum pattern found in clipboard text into a randomized variation and writes the altered
 * text back to the clipboard, with all settings held in one Preset object that can be saved to and
 * loaded from XML files. Every control's change handler writes its value straight into _preset,
 * and InitGUIFromPreset pushes a whole preset back into the controls, so the two stay in step in
 * both directions. On Generate, the 160-character sequence is cut out of the clipboard text and
 * passed through the four variation configurations in order, each stage taking the previous
 * stage's output, and the result is swapped back into the original text. Preset files live in a
 * Presets folder beside the executable and are listed in the tree view, whose nodes carry the file
 * paths. Which parameter group boxes are enabled follows from the variation types chosen in the
 * four configurations.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Patmulgen.Model;

namespace Patmulgen.WinApp
{
	public class frmMain : System.Windows.Forms.Form
	{
		#region Private fields
		/// <summary>
		/// Splash form created in frmMain_Load. OnActivated closes it and sets this field back to
		/// null, so it is non-null only until the first activation.
		/// </summary>
		private frmAbout			_frmAbout				= null;
		/// <summary>
		/// The single settings object. The constructor fills in defaults, each control handler
		/// updates one of its fields, and LoadPreset replaces it entirely. GenerateVariation reads
		/// the type settings from here, so a variation always uses the values currently shown.
		/// </summary>
		private Patmulgen.Model.Preset _preset					= null;
		private const string	cSequenceKey			= "<!-- put pattern here -->";
		/// <summary>
		/// Text that must appear in the clipboard before btnGenerateVariation_Click looks for a
		/// sequence; without it the status bar reports that no drums preset was found.
		/// </summary>
		private const string	cDrumsPresetTag			= "<preset-selection contraption-class=\"Drums\">"; 
		/// <summary>
		/// Required length of an extracted sequence. GenerateVariation walks it in steps of 5
		/// characters, one per channel, giving 32 steps. Slice counts of 1 to 32 all divide it
		/// evenly, so 8 slices are 20 characters, or 4 steps, each.
		/// </summary>
		private const int		cSequenceLength			= 160; 
		/// <summary>
		/// Folder for preset files, set in frmMain_Load with a trailing separator so that file
		/// names can be appended directly, as in _presetPath + name + ".xml".
		/// </summary>
		private string			_presetPath				= string.Empty;
		private System.Windows.Forms.Button btnGenerateVariation;
		private System.Windows.Forms.GroupBox gbRandomBreaks;
		private System.Windows.Forms.TrackBar tbrRandomBreaksSilenceProbability;
		private System.Windows.Forms.Label lblRandomBreaksSilenceProbability;
		#endregion
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblNumberOfRepeats;
		private System.Windows.Forms.TrackBar tbrNumberOfRepeats;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblRepeatProbability;
		private System.Windows.Forms.TrackBar tbrRepeatProbability;
		private System.Windows.Forms.CheckBox cbAlwaysOnTop;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.GroupBox gbRepeater;
		#region Public behaviour
		/// <summary>
		/// Version of the running assembly; InitVersionInfo copies it into a preset that has none.
		/// </summary>
		public static Version VersionInfo 
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version;
			}
		}
		#endregion
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox gbSliceOrderRandomizer;
		private System.Windows.Forms.Label lblRandomizationProbability;
		private System.Windows.Forms.TrackBar tbrRandomizationProbability;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbVariationType1;
		private System.Windows.Forms.Label lblNumberOfSlices1;
		private System.Windows.Forms.TrackBar tbrNumberOfSlices1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbVariationType2;
		private System.Windows.Forms.TrackBar tbrNumberOfSlices2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblNumberOfSlices2;
		private System.Windows.Forms.GroupBox gbVarType1;
		private System.Windows.Forms.GroupBox gbVarType2;
		private System.Windows.Forms.GroupBox gbVarType3;
		private System.Windows.Forms.GroupBox gbVarType4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cbVariationType3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cbVariationType4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lblNumberOfSlices3;
		private System.Windows.Forms.TrackBar tbrNumberOfSlices3;
		private System.Windows.Forms.Label lblNumberOfSlices4;
		private System.Windows.Forms.TrackBar tbrNumberOfSlices4;
		private System.Windows.Forms.GroupBox gbSlowDown;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblSlowDownProbalility;
		private System.Windows.Forms.TrackBar tbrSlowDownProbalility;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lblSlowDownBy;
		private System.Windows.Forms.TrackBar tbrSlowDownBy;
		private System.Windows.Forms.CheckBox cbxEnableTapeStop;
		private System.Windows.Forms.GroupBox gbPresets;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolBar tblPresets;
		private System.Windows.Forms.ImageList imlPresetButtons;
		private System.Windows.Forms.ToolBarButton tbtnSavePreset;
		private System.Windows.Forms.TreeView tvPresets;
		private System.Windows.Forms.ImageList imlPresetTree;
		private System.Windows.Forms.ToolBarButton tbtnRefresh;
		private System.Windows.Forms.ToolBarButton tbtnDeletePreset;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox cbxVC1Ch1;
		private System.Windows.Forms.CheckBox cbxVC1Ch2;
		private System.Windows.Forms.CheckBox cbxVC1Ch3;
		private System.Windows.Forms.CheckBox cbxVC1Ch4;
		private System.Windows.Forms.CheckBox cbxVC1Ch5;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox cbxVC3Ch5;
		private System.Windows.Forms.CheckBox cbxVC3Ch4;
		private System.Windows.Forms.CheckBox cbxVC3Ch3;
		private System.Windows.Forms.CheckBox cbxVC3Ch2;
		private System.Windows.Forms.CheckBox cbxVC3Ch1;
		private System.Windows.Forms.CheckBox cbxVC2Ch5;
		private System.Windows.Forms.CheckBox cbxVC2Ch4;
		private System.Windows.Forms.CheckBox cbxVC2Ch3;
		private System.Windows.Forms.CheckBox cbxVC2Ch2;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox cbxVC2Ch1;
		private System.Windows.Forms.CheckBox cbxVC4Ch5;
		private System.Windows.Forms.CheckBox cbxVC4Ch4;
		private System.Windows.Forms.CheckBox cbxVC4Ch3;
		private System.Windows.Forms.CheckBox cbxVC4Ch2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox cbxVC4Ch1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the default preset before the form loads; frmMain_Load later shows it through
		/// InitGUIFromPreset.
		/// </summary>
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// PresetName must not be null, because InitGUIFromPreset reads its Length to decide
			// whether to put the name in the title bar.
			_preset = new Patmulgen.Model.Preset();
			_preset.PresetName = "";
			InitVersionInfo();
			_preset.VariationConfigs								= new Patmulgen.Model.VariationConfigs();
			// The rest of the form indexes configurations 0 to 3 directly, so the array must have
			// exactly four entries. Each entry starts as Bypass with 8 slices and all five
			// channels enabled, which leaves the pattern unchanged.
			_preset.VariationConfigs.VariationConfig				= new Patmulgen.Model.VariationConfig[4];
			for (int i=0; i<4; i++)
			{
				_preset.VariationConfigs.VariationConfig[i]					= new Patmulgen.Model.VariationConfig();
				_preset.VariationConfigs.VariationConfig[i].NumberOfSlices	= 8;
				_preset.VariationConfigs.VariationConfig[i].VariationType	= Patmulgen.Model.VariationConfigVariationType.Bypass;
				_preset.VariationConfigs.VariationConfig[i].ChannelConfig	= new Patmulgen.Model.ChannelConfig();
				_preset.VariationConfigs.VariationConfig[i].ChannelConfig.Channel1Enabled	= true;
				_preset.VariationConfigs.VariationConfig[i].ChannelConfig.Channel2Enabled	= true;
				_preset.VariationConfigs.VariationConfig[i].ChannelConfig.Channel3Enabled	= true;
				_preset.VariationConfigs.VariationConfig[i].ChannelConfig.Channel4Enabled	= true;
				_preset.VariationConfigs.VariationConfig[i].ChannelConfig.Channel5Enabled	= true;
			}
			// These defaults lie within their track bar ranges. SlowDownBy 200 maps to track bar
			// value 1 through CalculateTrackBarValue(2), and 1 repeat is the Repeater bar's
			// minimum.
			_preset.VariationTypeSettings													= new Patmulgen.Model.VariationTypeSettings();
			_preset.VariationTypeSettings.RandomBreaksParameters							= new Patmulgen.Model.RandomBreaksParameters();
			_preset.VariationTypeSettings.RandomBreaksParameters.SilenceProbability			= 50; 
			_preset.VariationTypeSettings.RepeaterParameters								= new Patmulgen.Model.RepeaterParameters();
			_preset.VariationTypeSettings.RepeaterParameters.NumberOfRepeats				= 1; 
			_preset.VariationTypeSettings.RepeaterParameters.RepeatProbability				= 50; 
			_preset.VariationTypeSettings.SliceOrderRandiomizerParameters					= new Patmulgen.Model.SliceOrderRandiomizerParameters();
			_preset.VariationTypeSettings.SliceOrderRandiomizerParameters.RandomizationProbability	= 50; 
			_preset.VariationTypeSettings.SlowDownSlicesParameters							= new Patmulgen.Model.SlowDownSlicesParameters();
			_preset.VariationTypeSettings.SlowDownSlicesParameters.EnableTapeStop			= false;
			_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownBy				= 200; 
			_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownProbability		= 50; 
		}
		/// <summary>
		/// Fills in the version fields only when the preset has none, so a loaded preset keeps its
		/// stored version and a file without one receives the running assembly's version.
		/// </summary>
		private void InitVersionInfo()
		{
			if (_preset.VersionInfo == null)
			{
				Version version									= frmMain.VersionInfo;
				_preset.VersionInfo								= new Patmulgen.Model.VersionInfo();
				_preset.VersionInfo.Major						= version.Major;
				_preset.VersionInfo.Minor						= version.Minor;
				_preset.VersionInfo.Build						= version.Build;
				_preset.VersionInfo.Revision					= version.Revision;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.btnGenerateVariation = new System.Windows.Forms.Button();
			this.gbRandomBreaks = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblRandomBreaksSilenceProbability = new System.Windows.Forms.Label();
			this.tbrRandomBreaksSilenceProbability = new System.Windows.Forms.TrackBar();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.gbRepeater = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblRepeatProbability = new System.Windows.Forms.Label();
			this.tbrRepeatProbability = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.lblNumberOfRepeats = new System.Windows.Forms.Label();
			this.tbrNumberOfRepeats = new System.Windows.Forms.TrackBar();
			this.btnAbout = new System.Windows.Forms.Button();
			this.cbAlwaysOnTop = new System.Windows.Forms.CheckBox();
			this.gbSliceOrderRandomizer = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lblRandomizationProbability = new System.Windows.Forms.Label();
			this.tbrRandomizationProbability = new System.Windows.Forms.TrackBar();
			this.gbVarType1 = new System.Windows.Forms.GroupBox();
			this.cbxVC1Ch5 = new System.Windows.Forms.CheckBox();
			this.cbxVC1Ch4 = new System.Windows.Forms.CheckBox();
			this.cbxVC1Ch3 = new System.Windows.Forms.CheckBox();
			this.cbxVC1Ch2 = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cbxVC1Ch1 = new System.Windows.Forms.CheckBox();
			this.lblNumberOfSlices1 = new System.Windows.Forms.Label();
			this.tbrNumberOfSlices1 = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cbVariationType1 = new System.Windows.Forms.ComboBox();
			this.gbVarType2 = new System.Windows.Forms.GroupBox();
			this.cbxVC2Ch5 = new System.Windows.Forms.CheckBox();
			this.cbxVC2Ch4 = new System.Windows.Forms.CheckBox();
			this.cbxVC2Ch3 = new System.Windows.Forms.CheckBox();
			this.cbxVC2Ch2 = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cbxVC2Ch1 = new System.Windows.Forms.CheckBox();
			this.lblNumberOfSlices2 = new System.Windows.Forms.Label();
			this.tbrNumberOfSlices2 = new System.Windows.Forms.TrackBar();
			this.label11 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cbVariationType2 = new System.Windows.Forms.ComboBox();
			this.gbVarType3 = new System.Windows.Forms.GroupBox();
			this.cbxVC3Ch5 = new System.Windows.Forms.CheckBox();
			this.cbxVC3Ch4 = new System.Windows.Forms.CheckBox();
			this.cbxVC3Ch3 = new System.Windows.Forms.CheckBox();
			this.cbxVC3Ch2 = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.cbxVC3Ch1 = new System.Windows.Forms.CheckBox();
			this.lblNumberOfSlices3 = new System.Windows.Forms.Label();
			this.tbrNumberOfSlices3 = new System.Windows.Forms.TrackBar();
			this.label12 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cbVariationType3 = new System.Windows.Forms.ComboBox();
			this.gbVarType4 = new System.Windows.Forms.GroupBox();
			this.cbxVC4Ch5 = new System.Windows.Forms.CheckBox();
			this.cbxVC4Ch4 = new System.Windows.Forms.CheckBox();
			this.cbxVC4Ch3 = new System.Windows.Forms.CheckBox();
			this.cbxVC4Ch2 = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.cbxVC4Ch1 = new System.Windows.Forms.CheckBox();
			this.lblNumberOfSlices4 = new System.Windows.Forms.Label();
			this.tbrNumberOfSlices4 = new System.Windows.Forms.TrackBar();
			this.label14 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cbVariationType4 = new System.Windows.Forms.ComboBox();
			this.gbSlowDown = new System.Windows.Forms.GroupBox();
			this.cbxEnableTapeStop = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.lblSlowDownBy = new System.Windows.Forms.Label();
			this.tbrSlowDownBy = new System.Windows.Forms.TrackBar();
			this.label10 = new System.Windows.Forms.Label();
			this.lblSlowDownProbalility = new System.Windows.Forms.Label();
			this.tbrSlowDownProbalility = new System.Windows.Forms.TrackBar();
			this.gbPresets = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tblPresets = new System.Windows.Forms.ToolBar();
			this.tbtnSavePreset = new System.Windows.Forms.ToolBarButton();
			this.tbtnDeletePreset = new System.Windows.Forms.ToolBarButton();
			this.tbtnRefresh = new System.Windows.Forms.ToolBarButton();
			this.imlPresetButtons = new System.Windows.Forms.ImageList(this.components);
			this.tvPresets = new System.Windows.Forms.TreeView();
			this.imlPresetTree = new System.Windows.Forms.ImageList(this.components);
			this.gbRandomBreaks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrRandomBreaksSilenceProbability)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			this.gbRepeater.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrRepeatProbability)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfRepeats)).BeginInit();
			this.gbSliceOrderRandomizer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrRandomizationProbability)).BeginInit();
			this.gbVarType1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices1)).BeginInit();
			this.gbVarType2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices2)).BeginInit();
			this.gbVarType3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices3)).BeginInit();
			this.gbVarType4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices4)).BeginInit();
			this.gbSlowDown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrSlowDownBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrSlowDownProbalility)).BeginInit();
			this.gbPresets.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnGenerateVariation
			// 
			this.btnGenerateVariation.Location = new System.Drawing.Point(616, 576);
			this.btnGenerateVariation.Name = "btnGenerateVariation";
			this.btnGenerateVariation.Size = new System.Drawing.Size(112, 23);
			this.btnGenerateVariation.TabIndex = 1;
			this.btnGenerateVariation.Text = "Generate Variation";
			this.btnGenerateVariation.Click += new System.EventHandler(this.btnGenerateVariation_Click);
			// 
			// gbRandomBreaks
			// 
			this.gbRandomBreaks.Controls.Add(this.label5);
			this.gbRandomBreaks.Controls.Add(this.lblRandomBreaksSilenceProbability);
			this.gbRandomBreaks.Controls.Add(this.tbrRandomBreaksSilenceProbability);
			this.gbRandomBreaks.Enabled = false;
			this.gbRandomBreaks.Location = new System.Drawing.Point(192, 392);
			this.gbRandomBreaks.Name = "gbRandomBreaks";
			this.gbRandomBreaks.Size = new System.Drawing.Size(536, 56);
			this.gbRandomBreaks.TabIndex = 12;
			this.gbRandomBreaks.TabStop = false;
			this.gbRandomBreaks.Text = "Random Breaks Parameters";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Silence Probability";
			// 
			// lblRandomBreaksSilenceProbability
			// 
			this.lblRandomBreaksSilenceProbability.Location = new System.Drawing.Point(448, 24);
			this.lblRandomBreaksSilenceProbability.Name = "lblRandomBreaksSilenceProbability";
			this.lblRandomBreaksSilenceProbability.Size = new System.Drawing.Size(40, 16);
			this.lblRandomBreaksSilenceProbability.TabIndex = 11;
			// 
			// tbrRandomBreaksSilenceProbability
			// 
			this.tbrRandomBreaksSilenceProbability.AutoSize = false;
			this.tbrRandomBreaksSilenceProbability.LargeChange = 1;
			this.tbrRandomBreaksSilenceProbability.Location = new System.Drawing.Point(176, 23);
			this.tbrRandomBreaksSilenceProbability.Maximum = 100;
			this.tbrRandomBreaksSilenceProbability.Name = "tbrRandomBreaksSilenceProbability";
			this.tbrRandomBreaksSilenceProbability.Size = new System.Drawing.Size(272, 19);
			this.tbrRandomBreaksSilenceProbability.TabIndex = 10;
			this.tbrRandomBreaksSilenceProbability.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrRandomBreaksSilenceProbability.Value = 100;
			this.tbrRandomBreaksSilenceProbability.ValueChanged += new System.EventHandler(this.tbrRandomBreaksSilenceProbability_ValueChanged);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 609);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.statusBarPanel1});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(738, 22);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 13;
			this.statusBar1.Text = "statusBar1";
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Text = "Ready";
			this.statusBarPanel1.Width = 738;
			// 
			// gbRepeater
			// 
			this.gbRepeater.Controls.Add(this.label3);
			this.gbRepeater.Controls.Add(this.lblRepeatProbability);
			this.gbRepeater.Controls.Add(this.tbrRepeatProbability);
			this.gbRepeater.Controls.Add(this.label1);
			this.gbRepeater.Controls.Add(this.lblNumberOfRepeats);
			this.gbRepeater.Controls.Add(this.tbrNumberOfRepeats);
			this.gbRepeater.Enabled = false;
			this.gbRepeater.Location = new System.Drawing.Point(192, 232);
			this.gbRepeater.Name = "gbRepeater";
			this.gbRepeater.Size = new System.Drawing.Size(536, 88);
			this.gbRepeater.TabIndex = 14;
			this.gbRepeater.TabStop = false;
			this.gbRepeater.Text = "Repeater Parameters";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Repeat Probability";
			// 
			// lblRepeatProbability
			// 
			this.lblRepeatProbability.Location = new System.Drawing.Point(448, 56);
			this.lblRepeatProbability.Name = "lblRepeatProbability";
			this.lblRepeatProbability.Size = new System.Drawing.Size(40, 16);
			this.lblRepeatProbability.TabIndex = 14;
			// 
			// tbrRepeatProbability
			// 
			this.tbrRepeatProbability.AutoSize = false;
			this.tbrRepeatProbability.LargeChange = 1;
			this.tbrRepeatProbability.Location = new System.Drawing.Point(176, 56);
			this.tbrRepeatProbability.Maximum = 100;
			this.tbrRepeatProbability.Name = "tbrRepeatProbability";
			this.tbrRepeatProbability.Size = new System.Drawing.Size(272, 19);
			this.tbrRepeatProbability.TabIndex = 13;
			this.tbrRepeatProbability.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrRepeatProbability.Value = 100;
			this.tbrRepeatProbability.ValueChanged += new System.EventHandler(this.tbrRepeatProbability_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Number of Repeats";
			// 
			// lblNumberOfRepeats
			// 
			this.lblNumberOfRepeats.Location = new System.Drawing.Point(448, 24);
			this.lblNumberOfRepeats.Name = "lblNumberOfRepeats";
			this.lblNumberOfRepeats.Size = new System.Drawing.Size(40, 16);
			this.lblNumberOfRepeats.TabIndex = 11;
			// 
			// tbrNumberOfRepeats
			// 
			this.tbrNumberOfRepeats.AutoSize = false;
			this.tbrNumberOfRepeats.LargeChange = 1;
			this.tbrNumberOfRepeats.Location = new System.Drawing.Point(176, 23);
			this.tbrNumberOfRepeats.Maximum = 31;
			this.tbrNumberOfRepeats.Minimum = 1;
			this.tbrNumberOfRepeats.Name = "tbrNumberOfRepeats";
			this.tbrNumberOfRepeats.Size = new System.Drawing.Size(272, 19);
			this.tbrNumberOfRepeats.TabIndex = 10;
			this.tbrNumberOfRepeats.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrNumberOfRepeats.Value = 31;
			this.tbrNumberOfRepeats.ValueChanged += new System.EventHandler(this.tbrNumberOfRepeats_ValueChanged);
			// 
			// btnAbout
			// 
			this.btnAbout.Location = new System.Drawing.Point(496, 576);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(112, 23);
			this.btnAbout.TabIndex = 15;
			this.btnAbout.Text = "About";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// cbAlwaysOnTop
			// 
			this.cbAlwaysOnTop.Location = new System.Drawing.Point(8, 576);
			this.cbAlwaysOnTop.Name = "cbAlwaysOnTop";
			this.cbAlwaysOnTop.TabIndex = 17;
			this.cbAlwaysOnTop.Text = "Always On Top";
			this.cbAlwaysOnTop.CheckedChanged += new System.EventHandler(this.cbAlwaysOnTop_CheckedChanged);
			// 
			// gbSliceOrderRandomizer
			// 
			this.gbSliceOrderRandomizer.Controls.Add(this.label6);
			this.gbSliceOrderRandomizer.Controls.Add(this.lblRandomizationProbability);
			this.gbSliceOrderRandomizer.Controls.Add(this.tbrRandomizationProbability);
			this.gbSliceOrderRandomizer.Enabled = false;
			this.gbSliceOrderRandomizer.Location = new System.Drawing.Point(192, 328);
			this.gbSliceOrderRandomizer.Name = "gbSliceOrderRandomizer";
			this.gbSliceOrderRandomizer.Size = new System.Drawing.Size(536, 56);
			this.gbSliceOrderRandomizer.TabIndex = 18;
			this.gbSliceOrderRandomizer.TabStop = false;
			this.gbSliceOrderRandomizer.Text = "Slice Order Randiomizer Parameters";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(138, 19);
			this.label6.TabIndex = 12;
			this.label6.Text = "Randomization Probability";
			// 
			// lblRandomizationProbability
			// 
			this.lblRandomizationProbability.Location = new System.Drawing.Point(448, 24);
			this.lblRandomizationProbability.Name = "lblRandomizationProbability";
			this.lblRandomizationProbability.Size = new System.Drawing.Size(40, 16);
			this.lblRandomizationProbability.TabIndex = 11;
			// 
			// tbrRandomizationProbability
			// 
			this.tbrRandomizationProbability.AutoSize = false;
			this.tbrRandomizationProbability.LargeChange = 1;
			this.tbrRandomizationProbability.Location = new System.Drawing.Point(176, 23);
			this.tbrRandomizationProbability.Maximum = 100;
			this.tbrRandomizationProbability.Name = "tbrRandomizationProbability";
			this.tbrRandomizationProbability.Size = new System.Drawing.Size(272, 19);
			this.tbrRandomizationProbability.TabIndex = 10;
			this.tbrRandomizationProbability.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrRandomizationProbability.Value = 100;
			this.tbrRandomizationProbability.ValueChanged += new System.EventHandler(this.tbrRandomizationProbability_ValueChanged);
			// 
			// gbVarType1
			// 
			this.gbVarType1.Controls.Add(this.cbxVC1Ch5);
			this.gbVarType1.Controls.Add(this.cbxVC1Ch4);
			this.gbVarType1.Controls.Add(this.cbxVC1Ch3);
			this.gbVarType1.Controls.Add(this.cbxVC1Ch2);
			this.gbVarType1.Controls.Add(this.label15);
			this.gbVarType1.Controls.Add(this.cbxVC1Ch1);
			this.gbVarType1.Controls.Add(this.lblNumberOfSlices1);
			this.gbVarType1.Controls.Add(this.tbrNumberOfSlices1);
			this.gbVarType1.Controls.Add(this.label2);
			this.gbVarType1.Controls.Add(this.label4);
			this.gbVarType1.Controls.Add(this.cbVariationType1);
			this.gbVarType1.Location = new System.Drawing.Point(192, 8);
			this.gbVarType1.Name = "gbVarType1";
			this.gbVarType1.Size = new System.Drawing.Size(264, 104);
			this.gbVarType1.TabIndex = 25;
			this.gbVarType1.TabStop = false;
			this.gbVarType1.Text = "Variation Configuration 1";
			// 
			// cbxVC1Ch5
			// 
			this.cbxVC1Ch5.Location = new System.Drawing.Point(224, 80);
			this.cbxVC1Ch5.Name = "cbxVC1Ch5";
			this.cbxVC1Ch5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC1Ch5.Size = new System.Drawing.Size(26, 16);
			this.cbxVC1Ch5.TabIndex = 27;
			this.cbxVC1Ch5.Text = "5";
			this.cbxVC1Ch5.CheckedChanged += new System.EventHandler(this.cbxVC1Ch5_CheckedChanged);
			// 
			// cbxVC1Ch4
			// 
			this.cbxVC1Ch4.Location = new System.Drawing.Point(194, 80);
			this.cbxVC1Ch4.Name = "cbxVC1Ch4";
			this.cbxVC1Ch4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC1Ch4.Size = new System.Drawing.Size(26, 16);
			this.cbxVC1Ch4.TabIndex = 26;
			this.cbxVC1Ch4.Text = "4";
			this.cbxVC1Ch4.CheckedChanged += new System.EventHandler(this.cbxVC1Ch4_CheckedChanged);
			// 
			// cbxVC1Ch3
			// 
			this.cbxVC1Ch3.Location = new System.Drawing.Point(164, 80);
			this.cbxVC1Ch3.Name = "cbxVC1Ch3";
			this.cbxVC1Ch3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC1Ch3.Size = new System.Drawing.Size(26, 16);
			this.cbxVC1Ch3.TabIndex = 25;
			this.cbxVC1Ch3.Text = "3";
			this.cbxVC1Ch3.CheckedChanged += new System.EventHandler(this.cbxVC1Ch3_CheckedChanged);
			// 
			// cbxVC1Ch2
			// 
			this.cbxVC1Ch2.Location = new System.Drawing.Point(134, 80);
			this.cbxVC1Ch2.Name = "cbxVC1Ch2";
			this.cbxVC1Ch2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC1Ch2.Size = new System.Drawing.Size(26, 16);
			this.cbxVC1Ch2.TabIndex = 24;
			this.cbxVC1Ch2.Text = "2";
			this.cbxVC1Ch2.CheckedChanged += new System.EventHandler(this.cbxVC1Ch2_CheckedChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 80);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(96, 16);
			this.label15.TabIndex = 23;
			this.label15.Text = "Process Channels";
			// 
			// cbxVC1Ch1
			// 
			this.cbxVC1Ch1.Location = new System.Drawing.Point(104, 80);
			this.cbxVC1Ch1.Name = "cbxVC1Ch1";
			this.cbxVC1Ch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC1Ch1.Size = new System.Drawing.Size(26, 16);
			this.cbxVC1Ch1.TabIndex = 22;
			this.cbxVC1Ch1.Text = "1";
			this.cbxVC1Ch1.CheckedChanged += new System.EventHandler(this.cbxVC1Ch1_CheckedChanged);
			// 
			// lblNumberOfSlices1
			// 
			this.lblNumberOfSlices1.Location = new System.Drawing.Point(232, 54);
			this.lblNumberOfSlices1.Name = "lblNumberOfSlices1";
			this.lblNumberOfSlices1.Size = new System.Drawing.Size(25, 16);
			this.lblNumberOfSlices1.TabIndex = 21;
			// 
			// tbrNumberOfSlices1
			// 
			this.tbrNumberOfSlices1.AutoSize = false;
			this.tbrNumberOfSlices1.LargeChange = 1;
			this.tbrNumberOfSlices1.Location = new System.Drawing.Point(104, 53);
			this.tbrNumberOfSlices1.Maximum = 5;
			this.tbrNumberOfSlices1.Name = "tbrNumberOfSlices1";
			this.tbrNumberOfSlices1.Size = new System.Drawing.Size(120, 19);
			this.tbrNumberOfSlices1.TabIndex = 20;
			this.tbrNumberOfSlices1.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrNumberOfSlices1.Value = 1;
			this.tbrNumberOfSlices1.ValueChanged += new System.EventHandler(this.tbrNumberOfSlices1_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 16);
			this.label2.TabIndex = 19;
			this.label2.Text = "Number of Slices";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "Variation Type";
			// 
			// cbVariationType1
			// 
			this.cbVariationType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVariationType1.Location = new System.Drawing.Point(104, 24);
			this.cbVariationType1.Name = "cbVariationType1";
			this.cbVariationType1.Size = new System.Drawing.Size(152, 21);
			this.cbVariationType1.TabIndex = 12;
			this.cbVariationType1.SelectedIndexChanged += new System.EventHandler(this.cbVariationType1_SelectedIndexChanged);
			// 
			// gbVarType2
			// 
			this.gbVarType2.Controls.Add(this.cbxVC2Ch5);
			this.gbVarType2.Controls.Add(this.cbxVC2Ch4);
			this.gbVarType2.Controls.Add(this.cbxVC2Ch3);
			this.gbVarType2.Controls.Add(this.cbxVC2Ch2);
			this.gbVarType2.Controls.Add(this.label17);
			this.gbVarType2.Controls.Add(this.cbxVC2Ch1);
			this.gbVarType2.Controls.Add(this.lblNumberOfSlices2);
			this.gbVarType2.Controls.Add(this.tbrNumberOfSlices2);
			this.gbVarType2.Controls.Add(this.label11);
			this.gbVarType2.Controls.Add(this.label7);
			this.gbVarType2.Controls.Add(this.cbVariationType2);
			this.gbVarType2.Location = new System.Drawing.Point(464, 8);
			this.gbVarType2.Name = "gbVarType2";
			this.gbVarType2.Size = new System.Drawing.Size(264, 104);
			this.gbVarType2.TabIndex = 26;
			this.gbVarType2.TabStop = false;
			this.gbVarType2.Text = "Variation Configuration 2";
			// 
			// cbxVC2Ch5
			// 
			this.cbxVC2Ch5.Location = new System.Drawing.Point(224, 80);
			this.cbxVC2Ch5.Name = "cbxVC2Ch5";
			this.cbxVC2Ch5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC2Ch5.Size = new System.Drawing.Size(26, 16);
			this.cbxVC2Ch5.TabIndex = 33;
			this.cbxVC2Ch5.Text = "5";
			this.cbxVC2Ch5.CheckedChanged += new System.EventHandler(this.cbxVC2Ch5_CheckedChanged);
			// 
			// cbxVC2Ch4
			// 
			this.cbxVC2Ch4.Location = new System.Drawing.Point(194, 80);
			this.cbxVC2Ch4.Name = "cbxVC2Ch4";
			this.cbxVC2Ch4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC2Ch4.Size = new System.Drawing.Size(26, 16);
			this.cbxVC2Ch4.TabIndex = 32;
			this.cbxVC2Ch4.Text = "4";
			this.cbxVC2Ch4.CheckedChanged += new System.EventHandler(this.cbxVC2Ch4_CheckedChanged);
			// 
			// cbxVC2Ch3
			// 
			this.cbxVC2Ch3.Location = new System.Drawing.Point(164, 80);
			this.cbxVC2Ch3.Name = "cbxVC2Ch3";
			this.cbxVC2Ch3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC2Ch3.Size = new System.Drawing.Size(26, 16);
			this.cbxVC2Ch3.TabIndex = 31;
			this.cbxVC2Ch3.Text = "3";
			this.cbxVC2Ch3.CheckedChanged += new System.EventHandler(this.cbxVC2Ch3_CheckedChanged);
			// 
			// cbxVC2Ch2
			// 
			this.cbxVC2Ch2.Location = new System.Drawing.Point(134, 80);
			this.cbxVC2Ch2.Name = "cbxVC2Ch2";
			this.cbxVC2Ch2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC2Ch2.Size = new System.Drawing.Size(26, 16);
			this.cbxVC2Ch2.TabIndex = 30;
			this.cbxVC2Ch2.Text = "2";
			this.cbxVC2Ch2.CheckedChanged += new System.EventHandler(this.cbxVC2Ch2_CheckedChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 80);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(96, 16);
			this.label17.TabIndex = 29;
			this.label17.Text = "Process Channels";
			// 
			// cbxVC2Ch1
			// 
			this.cbxVC2Ch1.Location = new System.Drawing.Point(104, 80);
			this.cbxVC2Ch1.Name = "cbxVC2Ch1";
			this.cbxVC2Ch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC2Ch1.Size = new System.Drawing.Size(26, 16);
			this.cbxVC2Ch1.TabIndex = 28;
			this.cbxVC2Ch1.Text = "1";
			this.cbxVC2Ch1.CheckedChanged += new System.EventHandler(this.cbxVC2Ch1_CheckedChanged);
			// 
			// lblNumberOfSlices2
			// 
			this.lblNumberOfSlices2.Location = new System.Drawing.Point(232, 54);
			this.lblNumberOfSlices2.Name = "lblNumberOfSlices2";
			this.lblNumberOfSlices2.Size = new System.Drawing.Size(25, 16);
			this.lblNumberOfSlices2.TabIndex = 25;
			// 
			// tbrNumberOfSlices2
			// 
			this.tbrNumberOfSlices2.AutoSize = false;
			this.tbrNumberOfSlices2.LargeChange = 1;
			this.tbrNumberOfSlices2.Location = new System.Drawing.Point(104, 53);
			this.tbrNumberOfSlices2.Maximum = 5;
			this.tbrNumberOfSlices2.Name = "tbrNumberOfSlices2";
			this.tbrNumberOfSlices2.Size = new System.Drawing.Size(120, 19);
			this.tbrNumberOfSlices2.TabIndex = 24;
			this.tbrNumberOfSlices2.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrNumberOfSlices2.Value = 1;
			this.tbrNumberOfSlices2.ValueChanged += new System.EventHandler(this.tbrNumberOfSlices2_ValueChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 54);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(91, 16);
			this.label11.TabIndex = 23;
			this.label11.Text = "Number of Slices";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 26);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 22;
			this.label7.Text = "Variation Type";
			// 
			// cbVariationType2
			// 
			this.cbVariationType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVariationType2.Location = new System.Drawing.Point(104, 24);
			this.cbVariationType2.Name = "cbVariationType2";
			this.cbVariationType2.Size = new System.Drawing.Size(152, 21);
			this.cbVariationType2.TabIndex = 21;
			this.cbVariationType2.SelectedIndexChanged += new System.EventHandler(this.cbVariationType2_SelectedIndexChanged);
			// 
			// gbVarType3
			// 
			this.gbVarType3.Controls.Add(this.cbxVC3Ch5);
			this.gbVarType3.Controls.Add(this.cbxVC3Ch4);
			this.gbVarType3.Controls.Add(this.cbxVC3Ch3);
			this.gbVarType3.Controls.Add(this.cbxVC3Ch2);
			this.gbVarType3.Controls.Add(this.label16);
			this.gbVarType3.Controls.Add(this.cbxVC3Ch1);
			this.gbVarType3.Controls.Add(this.lblNumberOfSlices3);
			this.gbVarType3.Controls.Add(this.tbrNumberOfSlices3);
			this.gbVarType3.Controls.Add(this.label12);
			this.gbVarType3.Controls.Add(this.label8);
			this.gbVarType3.Controls.Add(this.cbVariationType3);
			this.gbVarType3.Location = new System.Drawing.Point(192, 120);
			this.gbVarType3.Name = "gbVarType3";
			this.gbVarType3.Size = new System.Drawing.Size(264, 104);
			this.gbVarType3.TabIndex = 27;
			this.gbVarType3.TabStop = false;
			this.gbVarType3.Text = "Variation Configuration 3";
			// 
			// cbxVC3Ch5
			// 
			this.cbxVC3Ch5.Location = new System.Drawing.Point(224, 80);
			this.cbxVC3Ch5.Name = "cbxVC3Ch5";
			this.cbxVC3Ch5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC3Ch5.Size = new System.Drawing.Size(26, 16);
			this.cbxVC3Ch5.TabIndex = 34;
			this.cbxVC3Ch5.Text = "5";
			this.cbxVC3Ch5.CheckedChanged += new System.EventHandler(this.cbxVC3Ch5_CheckedChanged);
			// 
			// cbxVC3Ch4
			// 
			this.cbxVC3Ch4.Location = new System.Drawing.Point(194, 80);
			this.cbxVC3Ch4.Name = "cbxVC3Ch4";
			this.cbxVC3Ch4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC3Ch4.Size = new System.Drawing.Size(26, 16);
			this.cbxVC3Ch4.TabIndex = 33;
			this.cbxVC3Ch4.Text = "4";
			this.cbxVC3Ch4.CheckedChanged += new System.EventHandler(this.cbxVC3Ch4_CheckedChanged);
			// 
			// cbxVC3Ch3
			// 
			this.cbxVC3Ch3.Location = new System.Drawing.Point(164, 80);
			this.cbxVC3Ch3.Name = "cbxVC3Ch3";
			this.cbxVC3Ch3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC3Ch3.Size = new System.Drawing.Size(26, 16);
			this.cbxVC3Ch3.TabIndex = 32;
			this.cbxVC3Ch3.Text = "3";
			this.cbxVC3Ch3.CheckedChanged += new System.EventHandler(this.cbxVC3Ch3_CheckedChanged);
			// 
			// cbxVC3Ch2
			// 
			this.cbxVC3Ch2.Location = new System.Drawing.Point(134, 80);
			this.cbxVC3Ch2.Name = "cbxVC3Ch2";
			this.cbxVC3Ch2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC3Ch2.Size = new System.Drawing.Size(26, 16);
			this.cbxVC3Ch2.TabIndex = 31;
			this.cbxVC3Ch2.Text = "2";
			this.cbxVC3Ch2.CheckedChanged += new System.EventHandler(this.cbxVC3Ch2_CheckedChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 80);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(96, 16);
			this.label16.TabIndex = 30;
			this.label16.Text = "Process Channels";
			// 
			// cbxVC3Ch1
			// 
			this.cbxVC3Ch1.Location = new System.Drawing.Point(104, 80);
			this.cbxVC3Ch1.Name = "cbxVC3Ch1";
			this.cbxVC3Ch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC3Ch1.Size = new System.Drawing.Size(26, 16);
			this.cbxVC3Ch1.TabIndex = 29;
			this.cbxVC3Ch1.Text = "1";
			this.cbxVC3Ch1.CheckedChanged += new System.EventHandler(this.cbxVC3Ch1_CheckedChanged);
			// 
			// lblNumberOfSlices3
			// 
			this.lblNumberOfSlices3.Location = new System.Drawing.Point(232, 54);
			this.lblNumberOfSlices3.Name = "lblNumberOfSlices3";
			this.lblNumberOfSlices3.Size = new System.Drawing.Size(25, 16);
			this.lblNumberOfSlices3.TabIndex = 28;
			// 
			// tbrNumberOfSlices3
			// 
			this.tbrNumberOfSlices3.AutoSize = false;
			this.tbrNumberOfSlices3.LargeChange = 1;
			this.tbrNumberOfSlices3.Location = new System.Drawing.Point(104, 53);
			this.tbrNumberOfSlices3.Maximum = 5;
			this.tbrNumberOfSlices3.Name = "tbrNumberOfSlices3";
			this.tbrNumberOfSlices3.Size = new System.Drawing.Size(120, 19);
			this.tbrNumberOfSlices3.TabIndex = 27;
			this.tbrNumberOfSlices3.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrNumberOfSlices3.Value = 1;
			this.tbrNumberOfSlices3.ValueChanged += new System.EventHandler(this.tbrNumberOfSlices3_ValueChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 54);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(91, 16);
			this.label12.TabIndex = 26;
			this.label12.Text = "Number of Slices";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 26);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 24;
			this.label8.Text = "Variation Type";
			// 
			// cbVariationType3
			// 
			this.cbVariationType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVariationType3.Location = new System.Drawing.Point(104, 24);
			this.cbVariationType3.Name = "cbVariationType3";
			this.cbVariationType3.Size = new System.Drawing.Size(152, 21);
			this.cbVariationType3.TabIndex = 23;
			this.cbVariationType3.SelectedIndexChanged += new System.EventHandler(this.cbVariationType3_SelectedIndexChanged);
			// 
			// gbVarType4
			// 
			this.gbVarType4.Controls.Add(this.cbxVC4Ch5);
			this.gbVarType4.Controls.Add(this.cbxVC4Ch4);
			this.gbVarType4.Controls.Add(this.cbxVC4Ch3);
			this.gbVarType4.Controls.Add(this.cbxVC4Ch2);
			this.gbVarType4.Controls.Add(this.label18);
			this.gbVarType4.Controls.Add(this.cbxVC4Ch1);
			this.gbVarType4.Controls.Add(this.lblNumberOfSlices4);
			this.gbVarType4.Controls.Add(this.tbrNumberOfSlices4);
			this.gbVarType4.Controls.Add(this.label14);
			this.gbVarType4.Controls.Add(this.label9);
			this.gbVarType4.Controls.Add(this.cbVariationType4);
			this.gbVarType4.Location = new System.Drawing.Point(464, 120);
			this.gbVarType4.Name = "gbVarType4";
			this.gbVarType4.Size = new System.Drawing.Size(264, 104);
			this.gbVarType4.TabIndex = 28;
			this.gbVarType4.TabStop = false;
			this.gbVarType4.Text = "Variation Configuration 4";
			// 
			// cbxVC4Ch5
			// 
			this.cbxVC4Ch5.Location = new System.Drawing.Point(224, 80);
			this.cbxVC4Ch5.Name = "cbxVC4Ch5";
			this.cbxVC4Ch5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC4Ch5.Size = new System.Drawing.Size(26, 16);
			this.cbxVC4Ch5.TabIndex = 39;
			this.cbxVC4Ch5.Text = "5";
			this.cbxVC4Ch5.CheckedChanged += new System.EventHandler(this.cbxVC4Ch5_CheckedChanged);
			// 
			// cbxVC4Ch4
			// 
			this.cbxVC4Ch4.Location = new System.Drawing.Point(194, 80);
			this.cbxVC4Ch4.Name = "cbxVC4Ch4";
			this.cbxVC4Ch4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC4Ch4.Size = new System.Drawing.Size(26, 16);
			this.cbxVC4Ch4.TabIndex = 38;
			this.cbxVC4Ch4.Text = "4";
			this.cbxVC4Ch4.CheckedChanged += new System.EventHandler(this.cbxVC4Ch4_CheckedChanged);
			// 
			// cbxVC4Ch3
			// 
			this.cbxVC4Ch3.Location = new System.Drawing.Point(164, 80);
			this.cbxVC4Ch3.Name = "cbxVC4Ch3";
			this.cbxVC4Ch3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC4Ch3.Size = new System.Drawing.Size(26, 16);
			this.cbxVC4Ch3.TabIndex = 37;
			this.cbxVC4Ch3.Text = "3";
			this.cbxVC4Ch3.CheckedChanged += new System.EventHandler(this.cbxVC4Ch3_CheckedChanged);
			// 
			// cbxVC4Ch2
			// 
			this.cbxVC4Ch2.Location = new System.Drawing.Point(134, 80);
			this.cbxVC4Ch2.Name = "cbxVC4Ch2";
			this.cbxVC4Ch2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC4Ch2.Size = new System.Drawing.Size(26, 16);
			this.cbxVC4Ch2.TabIndex = 36;
			this.cbxVC4Ch2.Text = "2";
			this.cbxVC4Ch2.CheckedChanged += new System.EventHandler(this.cbxVC4Ch2_CheckedChanged);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 80);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(96, 16);
			this.label18.TabIndex = 35;
			this.label18.Text = "Process Channels";
			// 
			// cbxVC4Ch1
			// 
			this.cbxVC4Ch1.Location = new System.Drawing.Point(104, 80);
			this.cbxVC4Ch1.Name = "cbxVC4Ch1";
			this.cbxVC4Ch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbxVC4Ch1.Size = new System.Drawing.Size(26, 16);
			this.cbxVC4Ch1.TabIndex = 34;
			this.cbxVC4Ch1.Text = "1";
			this.cbxVC4Ch1.CheckedChanged += new System.EventHandler(this.cbxVC4Ch1_CheckedChanged);
			// 
			// lblNumberOfSlices4
			// 
			this.lblNumberOfSlices4.Location = new System.Drawing.Point(232, 54);
			this.lblNumberOfSlices4.Name = "lblNumberOfSlices4";
			this.lblNumberOfSlices4.Size = new System.Drawing.Size(25, 16);
			this.lblNumberOfSlices4.TabIndex = 29;
			// 
			// tbrNumberOfSlices4
			// 
			this.tbrNumberOfSlices4.AutoSize = false;
			this.tbrNumberOfSlices4.LargeChange = 1;
			this.tbrNumberOfSlices4.Location = new System.Drawing.Point(104, 53);
			this.tbrNumberOfSlices4.Maximum = 5;
			this.tbrNumberOfSlices4.Name = "tbrNumberOfSlices4";
			this.tbrNumberOfSlices4.Size = new System.Drawing.Size(120, 19);
			this.tbrNumberOfSlices4.TabIndex = 28;
			this.tbrNumberOfSlices4.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrNumberOfSlices4.Value = 1;
			this.tbrNumberOfSlices4.ValueChanged += new System.EventHandler(this.tbrNumberOfSlices4_ValueChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 54);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(91, 16);
			this.label14.TabIndex = 27;
			this.label14.Text = "Number of Slices";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 26;
			this.label9.Text = "Variation Type";
			// 
			// cbVariationType4
			// 
			this.cbVariationType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVariationType4.Location = new System.Drawing.Point(104, 22);
			this.cbVariationType4.Name = "cbVariationType4";
			this.cbVariationType4.Size = new System.Drawing.Size(152, 21);
			this.cbVariationType4.TabIndex = 25;
			this.cbVariationType4.SelectedIndexChanged += new System.EventHandler(this.cbVariationType4_SelectedIndexChanged);
			// 
			// gbSlowDown
			// 
			this.gbSlowDown.Controls.Add(this.cbxEnableTapeStop);
			this.gbSlowDown.Controls.Add(this.label13);
			this.gbSlowDown.Controls.Add(this.lblSlowDownBy);
			this.gbSlowDown.Controls.Add(this.tbrSlowDownBy);
			this.gbSlowDown.Controls.Add(this.label10);
			this.gbSlowDown.Controls.Add(this.lblSlowDownProbalility);
			this.gbSlowDown.Controls.Add(this.tbrSlowDownProbalility);
			this.gbSlowDown.Enabled = false;
			this.gbSlowDown.Location = new System.Drawing.Point(192, 456);
			this.gbSlowDown.Name = "gbSlowDown";
			this.gbSlowDown.Size = new System.Drawing.Size(536, 112);
			this.gbSlowDown.TabIndex = 29;
			this.gbSlowDown.TabStop = false;
			this.gbSlowDown.Text = "Slow Down Slices Parameters";
			// 
			// cbxEnableTapeStop
			// 
			this.cbxEnableTapeStop.Location = new System.Drawing.Point(184, 80);
			this.cbxEnableTapeStop.Name = "cbxEnableTapeStop";
			this.cbxEnableTapeStop.Size = new System.Drawing.Size(120, 24);
			this.cbxEnableTapeStop.TabIndex = 19;
			this.cbxEnableTapeStop.Text = "Enable Tape Stop";
			this.cbxEnableTapeStop.CheckedChanged += new System.EventHandler(this.cbxEnableTapeStop_CheckedChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 57);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(120, 16);
			this.label13.TabIndex = 18;
			this.label13.Text = "Slow Down By";
			// 
			// lblSlowDownBy
			// 
			this.lblSlowDownBy.Location = new System.Drawing.Point(448, 57);
			this.lblSlowDownBy.Name = "lblSlowDownBy";
			this.lblSlowDownBy.Size = new System.Drawing.Size(40, 16);
			this.lblSlowDownBy.TabIndex = 17;
			// 
			// tbrSlowDownBy
			// 
			this.tbrSlowDownBy.AutoSize = false;
			this.tbrSlowDownBy.LargeChange = 1;
			this.tbrSlowDownBy.Location = new System.Drawing.Point(176, 56);
			this.tbrSlowDownBy.Maximum = 3;
			this.tbrSlowDownBy.Name = "tbrSlowDownBy";
			this.tbrSlowDownBy.Size = new System.Drawing.Size(272, 19);
			this.tbrSlowDownBy.TabIndex = 16;
			this.tbrSlowDownBy.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrSlowDownBy.Value = 2;
			this.tbrSlowDownBy.ValueChanged += new System.EventHandler(this.tbrSlowDownBy_ValueChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.TabIndex = 15;
			this.label10.Text = "Slow Down Probability";
			// 
			// lblSlowDownProbalility
			// 
			this.lblSlowDownProbalility.Location = new System.Drawing.Point(448, 24);
			this.lblSlowDownProbalility.Name = "lblSlowDownProbalility";
			this.lblSlowDownProbalility.Size = new System.Drawing.Size(40, 16);
			this.lblSlowDownProbalility.TabIndex = 14;
			// 
			// tbrSlowDownProbalility
			// 
			this.tbrSlowDownProbalility.AutoSize = false;
			this.tbrSlowDownProbalility.LargeChange = 1;
			this.tbrSlowDownProbalility.Location = new System.Drawing.Point(176, 23);
			this.tbrSlowDownProbalility.Maximum = 100;
			this.tbrSlowDownProbalility.Name = "tbrSlowDownProbalility";
			this.tbrSlowDownProbalility.Size = new System.Drawing.Size(272, 19);
			this.tbrSlowDownProbalility.TabIndex = 13;
			this.tbrSlowDownProbalility.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrSlowDownProbalility.Value = 100;
			this.tbrSlowDownProbalility.ValueChanged += new System.EventHandler(this.tbrSlowDownProbalility_ValueChanged);
			// 
			// gbPresets
			// 
			this.gbPresets.Controls.Add(this.panel1);
			this.gbPresets.Controls.Add(this.tvPresets);
			this.gbPresets.Location = new System.Drawing.Point(8, 8);
			this.gbPresets.Name = "gbPresets";
			this.gbPresets.Size = new System.Drawing.Size(176, 560);
			this.gbPresets.TabIndex = 30;
			this.gbPresets.TabStop = false;
			this.gbPresets.Text = "Presets";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tblPresets);
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(160, 22);
			this.panel1.TabIndex = 2;
			// 
			// tblPresets
			// 
			this.tblPresets.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tblPresets.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						  this.tbtnSavePreset,
																						  this.tbtnDeletePreset,
																						  this.tbtnRefresh});
			this.tblPresets.ButtonSize = new System.Drawing.Size(18, 18);
			this.tblPresets.Divider = false;
			this.tblPresets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblPresets.DropDownArrows = true;
			this.tblPresets.ImageList = this.imlPresetButtons;
			this.tblPresets.Location = new System.Drawing.Point(0, 0);
			this.tblPresets.Name = "tblPresets";
			this.tblPresets.ShowToolTips = true;
			this.tblPresets.Size = new System.Drawing.Size(160, 26);
			this.tblPresets.TabIndex = 2;
			this.tblPresets.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tblPresets_ButtonClick);
			// 
			// tbtnSavePreset
			// 
			this.tbtnSavePreset.ImageIndex = 0;
			this.tbtnSavePreset.ToolTipText = "Save Preset";
			// 
			// tbtnDeletePreset
			// 
			this.tbtnDeletePreset.ImageIndex = 2;
			this.tbtnDeletePreset.ToolTipText = "Delete Preset";
			// 
			// tbtnRefresh
			// 
			this.tbtnRefresh.ImageIndex = 1;
			this.tbtnRefresh.ToolTipText = "Refresh List";
			// 
			// imlPresetButtons
			// 
			this.imlPresetButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imlPresetButtons.ImageSize = new System.Drawing.Size(16, 16);
			this.imlPresetButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlPresetButtons.ImageStream")));
			this.imlPresetButtons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvPresets
			// 
			this.tvPresets.HotTracking = true;
			this.tvPresets.ImageList = this.imlPresetTree;
			this.tvPresets.Indent = 19;
			this.tvPresets.ItemHeight = 20;
			this.tvPresets.Location = new System.Drawing.Point(8, 40);
			this.tvPresets.Name = "tvPresets";
			this.tvPresets.ShowLines = false;
			this.tvPresets.Size = new System.Drawing.Size(160, 512);
			this.tvPresets.TabIndex = 0;
			this.tvPresets.DoubleClick += new System.EventHandler(this.tvPresets_DoubleClick);
			// 
			// imlPresetTree
			// 
			this.imlPresetTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imlPresetTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imlPresetTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlPresetTree.ImageStream")));
			this.imlPresetTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(738, 631);
			this.Controls.Add(this.gbPresets);
			this.Controls.Add(this.gbSlowDown);
			this.Controls.Add(this.gbVarType4);
			this.Controls.Add(this.gbVarType3);
			this.Controls.Add(this.gbVarType2);
			this.Controls.Add(this.gbVarType1);
			this.Controls.Add(this.gbSliceOrderRandomizer);
			this.Controls.Add(this.cbAlwaysOnTop);
			this.Controls.Add(this.btnAbout);
			this.Controls.Add(this.gbRepeater);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.gbRandomBreaks);
			this.Controls.Add(this.btnGenerateVariation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Patmulgen";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.gbRandomBreaks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrRandomBreaksSilenceProbability)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			this.gbRepeater.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrRepeatProbability)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfRepeats)).EndInit();
			this.gbSliceOrderRandomizer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrRandomizationProbability)).EndInit();
			this.gbVarType1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices1)).EndInit();
			this.gbVarType2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices2)).EndInit();
			this.gbVarType3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices3)).EndInit();
			this.gbVarType4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrNumberOfSlices4)).EndInit();
			this.gbSlowDown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbrSlowDownBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrSlowDownProbalility)).EndInit();
			this.gbPresets.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Public behaviour
		/// <summary>
		/// Windows Forms and clipboard access need a single-threaded apartment on the main thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmMain());
		}
		private string LoadStringFromFile(string path)
		{
			Stream		fileStream	= null;
			StreamReader sr			= null;
			string		result		= string.Empty;

			try
			{
				fileStream			= new FileStream(path, FileMode.Open, FileAccess.Read);
				sr					= new StreamReader(fileStream, System.Text.Encoding.UTF7);
				result				= sr.ReadToEnd();
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
			return result;
		}
		private void SaveStringToFile(string path, string stringToSave)
		{
			Stream		fileStream	= null;
			TextWriter	sw			= null;

			try
			{
				fileStream			= new FileStream(path, FileMode.Create, FileAccess.Write);
				sw					= new StreamWriter(fileStream);
				sw.Write(stringToSave);
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
		}
		/// <summary>
		/// Applies one variation configuration to a 160-character sequence and returns a sequence
		/// of the same length. The input is cut into NumberOfSlices equal slices, and the chosen
		/// type rearranges, repeats, silences or stretches them. The channel merge at the end takes
		/// each character from the varied result only for enabled channels.
		/// btnGenerateVariation_Click calls this four times in a row, feeding each output into the
		/// next call.
		/// </summary>
		private string GenerateVariation(string sourceSequence, Patmulgen.Model.VariationConfig variationConfig)
		{
			string resultString = string.Empty;
			string[] sliceArray = new string[variationConfig.NumberOfSlices];
			// NumberOfSlices is a power of two from 1 to 32, set by the track bars, so 160 divides
			// evenly: 4 slices give 40 characters each, and 32 slices give 5, a single step.
			int sliceLength = cSequenceLength/variationConfig.NumberOfSlices;
			for (int i=0; i<variationConfig.NumberOfSlices; i++)
			{
				sliceArray[i] = sourceSequence.Substring(sliceLength*i, sliceLength);
			}
			switch (variationConfig.VariationType)
			{
				case Patmulgen.Model.VariationConfigVariationType.Bypass:
				{
					// Bypass returns the input untouched, so the channel merge below reproduces it
					// exactly whatever the channel flags are.
					resultString = sourceSequence;
					break;
				}
				// Repeater: one random draw decides, for a whole run, whether the held slice is
				// repeated or the original slices pass through. The held slice starts as slice 0
				// and is replaced by the slice at the current position after every NumberOfRepeats
				// + 1 slices. With 4 slices, 1 repeat and a draw under the probability, the output
				// is s0 s0 s1 s1: at i=1 the counter reaches 2, which exceeds 1, so s1 is held; at
				// i=3 s3 is taken but never written.
				case Patmulgen.Model.VariationConfigVariationType.Repeater:
				{
					int			sliceCounter			= 0;
					string		currentSlice			= sliceArray[0];
					Random		repeaterRand			= new Random((int)DateTime.Now.Ticks);
					int			randomValRepeatSlice	= repeaterRand.Next(100);
					
					for(int i=0; i<variationConfig.NumberOfSlices; i++)
					{
						// Random.Next(100) yields 0 to 99, so a probability of 0 never fires and
						// 100 always does. Every random type below uses the same comparison.
						if (randomValRepeatSlice < _preset.VariationTypeSettings.RepeaterParameters.RepeatProbability)
						{
							resultString			+= currentSlice;
						}
						else
						{
							resultString			+= sliceArray[i];
						}
						sliceCounter++;
						if (sliceCounter > _preset.VariationTypeSettings.RepeaterParameters.NumberOfRepeats)
						{
							sliceCounter			= 0;
							currentSlice			= sliceArray[i];
							randomValRepeatSlice	= repeaterRand.Next(100);
						}
					}
					break;
				}
				// Each position independently may have its slice swapped for a randomly chosen
				// one, so slices can appear twice or drop out while the count stays at
				// NumberOfSlices.
				case Patmulgen.Model.VariationConfigVariationType.Slice_Order_Randomizer:
				{
					Random		r1	= new Random((int)DateTime.Now.Ticks);
					for(int i=0; i<variationConfig.NumberOfSlices; i++)
					{
						int randomValRandomizeSlice = r1.Next(100);
						if (randomValRandomizeSlice < _preset.VariationTypeSettings.SliceOrderRandiomizerParameters.RandomizationProbability)
						{
							// The replacement index is drawn from all slices, including the one at
							// the current position.
							int	currentSlice = r1.Next(variationConfig.NumberOfSlices);
							resultString += sliceArray[currentSlice];
						}
						else
						{
							resultString += sliceArray[i];
						}
					}
					
					break;
				}
				// A silenced slice becomes sliceLength zeros, which keeps every channel quiet for
				// those steps while the total length stays 160.
				case Patmulgen.Model.VariationConfigVariationType.Random_Breaks:
				{
					Random r1 = new Random((int)DateTime.Now.Ticks);
					for(int i=0; i<variationConfig.NumberOfSlices; i++)
					{
						int randomValSilenceSlice = r1.Next(100);
						if (randomValSilenceSlice < _preset.VariationTypeSettings.RandomBreaksParameters.SilenceProbability)
						{
							for (int j=0; j<sliceLength; j++)
							{
								resultString += "0";
							}
						}
						else
						{
							resultString += sliceArray[i];
						}
					}
					
					break;
				}
				// Reverses the order of whole slices; the steps inside each slice keep their
				// order.
				case Patmulgen.Model.VariationConfigVariationType.Reverse_Slice_Order:
				{
					for (int i=variationConfig.NumberOfSlices-1; i>=0; i--)
					{
						resultString += sliceArray[i];
					}
					
					break;
				}
				// Each chosen slice is stretched. SlowDownBy of 100, 200, 400 or 800 gives a
				// factor f of 1, 2, 4 or 8, and every step from the slice's start is followed by
				// f-1 silent steps until the slice length is filled. For a 20-character slice with
				// f=2, steps 0 and 1 each get one silent step after them, so the first half of the
				// slice fills all 20 characters.
				case Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices:
				{
					bool	hasToShortSlicesForVariation	= false;
					Random r1 = new Random((int)DateTime.Now.Ticks);
					for(int i=0; i<variationConfig.NumberOfSlices; i++)
					{
						int slowDownCounter = 0;
						int randomValSlowDownSlice = r1.Next(100);
						if (randomValSlowDownSlice < _preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownProbability)
						{
							string currentSlice		= sliceArray[i];
							string slowedDownSlice	= string.Empty;

							// divider is the number of characters one source step takes with its
							// silent steps, 5*f. A slice shorter than that is left as it is and
							// flagged for the warning.
							int divider = 5 * (_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownBy/100);
							if (currentSlice.Length >= divider)
							{
								for (int r=0; r<currentSlice.Length/divider; r++)
								{
									slowedDownSlice		+= currentSlice.Substring(r*5, 5);
									for (int k=0; k<((_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownBy/100))-1; k++)
									{
										slowedDownSlice	+= "00000";
									}
									// Tape stop adds a growing number of extra silent steps; the
									// count rises after every even r and restarts at 0 for each
									// slice. In the 20-character, f=2 example, r=1 gains one extra
									// silent step, which makes 25 characters.
									if (_preset.VariationTypeSettings.SlowDownSlicesParameters.EnableTapeStop)
									{
										for (int s=0; s<slowDownCounter; s++)
										{
											slowedDownSlice	+= "00000";
										}
										if (r%2 == 0)
										{
											slowDownCounter++;
										}
									}
								}
								resultString += slowedDownSlice;
							}
							else
							{
								hasToShortSlicesForVariation = true;
								resultString			+= sliceArray[i];
							}
						}
						else
						{
							resultString				+= sliceArray[i];
						}
						// Trims the result to the whole slices processed so far. This cuts off
						// anything a stretched slice wrote past its own length, such as the 5
						// extra characters in the tape stop example.
						resultString = resultString.Substring(0, ((i+1)*sliceLength));
					}
					// The warning is appended once per call, however many slices were too short,
					// and adds to the status text that btnGenerateVariation_Click started.
					if (hasToShortSlicesForVariation)
					{
						this.statusBarPanel1.Text		+= "Warning: Slices are to short for the \"Slow Down\" variation. ";
					}
					break;
				}
				// Replaces the whole sequence with zeros regardless of the slice count; channels
				// disabled for this configuration still keep their input in the merge below.
				case Patmulgen.Model.VariationConfigVariationType.Clear_Slices:
				{
					for (int i=0; i<cSequenceLength; i++)
					{
						resultString += "0";
					}
					
					break;
				}
			}
			
		
			// Rebuilds the sequence step by step. Characters i to i+4 are channels 1 to 5 of one
			// step, and each comes from the varied result when its channel is enabled, or from
			// this call's input otherwise. This relies on resultString being at least 160
			// characters long.
			string channelProcessedTimeResult = string.Empty;
			for (int i=0; i<cSequenceLength; i=i+5)
			{
				if (variationConfig.ChannelConfig.Channel1Enabled)
				{
					channelProcessedTimeResult += resultString[i];
				}
				else
				{
					channelProcessedTimeResult += sourceSequence[i];
				}
				if (variationConfig.ChannelConfig.Channel2Enabled)
				{
					channelProcessedTimeResult += resultString[i+1];
				}
				else
				{
					channelProcessedTimeResult += sourceSequence[i+1];
				}
				if (variationConfig.ChannelConfig.Channel3Enabled)
				{
					channelProcessedTimeResult += resultString[i+2];
				}
				else
				{
					channelProcessedTimeResult += sourceSequence[i+2];
				}
				if (variationConfig.ChannelConfig.Channel4Enabled)
				{
					channelProcessedTimeResult += resultString[i+3];
				}
				else
				{
					channelProcessedTimeResult += sourceSequence[i+3];
				}
				if (variationConfig.ChannelConfig.Channel5Enabled)
				{
					channelProcessedTimeResult += resultString[i+4];
				}
				else
				{
					channelProcessedTimeResult += sourceSequence[i+4];
				}
			}
			return channelProcessedTimeResult;
		}
		#endregion
		#region Private behaviour
		/// <summary>
		/// The splash screen shows while loading. OnActivated disables the form behind it, closes
		/// the splash and enables the form again; a form disabled before it is first shown stays
		/// dead under Mono.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Show splash screen while loading
			_frmAbout				= new frmAbout();
			_frmAbout.InitSplashScreen();
			_frmAbout.Show();
			// Create variation type dropdowns
			foreach (string variationTypeName in Enum.GetNames(typeof(Patmulgen.Model.VariationConfigVariationType)))
			{
				// Names are shown with underscores replaced by spaces. InitGUIFromPreset, which
				// runs after this loop, selects items by that text, so the combos must be filled
				// first, and the enum names and combo items must stay one-to-one.
				cbVariationType1.Items.Add(variationTypeName.Replace("_", " "));
				cbVariationType2.Items.Add(variationTypeName.Replace("_", " "));
				cbVariationType3.Items.Add(variationTypeName.Replace("_", " "));
				cbVariationType4.Items.Add(variationTypeName.Replace("_", " "));
			}
			// Load GUI from preset object
			InitGUIFromPreset();
			// Create preset path string
			_presetPath				= Path.GetDirectoryName(Application.ExecutablePath) + @"\Presets\";
			// refresh the preset treeview with the files in the preset directory
			RefreshPresetTree();
		}
		/// <summary>
		/// Rebuilds the tree from the preset files in _presetPath. Each node's text is the file
		/// name without its extension, which is also the name SavePreset writes under.
		/// </summary>
		private void RefreshPresetTree()
		{
			this.tvPresets.Nodes.Clear();
			// Each node stores the full file path in its Tag, and LoadPreset and DeletePreset read
			// it from there. A missing Presets folder is made, as Directory.GetFiles needs it.
			Directory.CreateDirectory(_presetPath);
			// Only .xml files directly in the folder are listed; subfolders are not searched.
			string[]	presetArray	= Directory.GetFiles(_presetPath, @"*.xml");
			TreeNode	node;
			foreach (string presetFilePath in presetArray)
			{
				node			= new TreeNode(Path.GetFileNameWithoutExtension(presetFilePath));
				node.Tag		= presetFilePath;
				node.ImageIndex	= 0; 
				this.tvPresets.Nodes.Add(node);
			}
		}
		/// <summary>
		/// Copies every preset value into the controls. Setting a control fires its change handler
		/// whenever the value actually differs, and the handler writes the value back into _preset
		/// and updates the value labels; for the combos it also runs UpdateGroupBoxes. The
		/// designer's initial track bar values all differ from the constructor's defaults, so the
		/// first call fills every label.
		/// </summary>
		private void InitGUIFromPreset()
		{
			// On Form
			this.cbVariationType1.SelectedItem				= _preset.VariationConfigs.VariationConfig[0].VariationType.ToString().Replace("_", " ");
			this.cbVariationType2.SelectedItem				= _preset.VariationConfigs.VariationConfig[1].VariationType.ToString().Replace("_", " ");
			this.cbVariationType3.SelectedItem				= _preset.VariationConfigs.VariationConfig[2].VariationType.ToString().Replace("_", " ");
			this.cbVariationType4.SelectedItem				= _preset.VariationConfigs.VariationConfig[3].VariationType.ToString().Replace("_", " ");
			// Track bar values must lie within each bar's Minimum and Maximum or the assignment
			// throws. A loaded preset therefore needs slice counts from 1 to 32 as powers of two,
			// repeats from 1 to 31 and probabilities from 0 to 100.
			this.tbrNumberOfSlices1.Value					= CalculateTrackBarValue(_preset.VariationConfigs.VariationConfig[0].NumberOfSlices);
			this.tbrNumberOfSlices2.Value					= CalculateTrackBarValue(_preset.VariationConfigs.VariationConfig[1].NumberOfSlices);
			this.tbrNumberOfSlices3.Value					= CalculateTrackBarValue(_preset.VariationConfigs.VariationConfig[2].NumberOfSlices);
			this.tbrNumberOfSlices4.Value					= CalculateTrackBarValue(_preset.VariationConfigs.VariationConfig[3].NumberOfSlices);
			this.cbxVC1Ch1.Checked							= _preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel1Enabled;
			this.cbxVC1Ch2.Checked							= _preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel2Enabled;
			this.cbxVC1Ch3.Checked							= _preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel3Enabled;
			this.cbxVC1Ch4.Checked							= _preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel4Enabled;
			this.cbxVC1Ch5.Checked							= _preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel5Enabled;
			this.cbxVC2Ch1.Checked							= _preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel1Enabled;
			this.cbxVC2Ch2.Checked							= _preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel2Enabled;
			this.cbxVC2Ch3.Checked							= _preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel3Enabled;
			this.cbxVC2Ch4.Checked							= _preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel4Enabled;
			this.cbxVC2Ch5.Checked							= _preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel5Enabled;
			this.cbxVC3Ch1.Checked							= _preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel1Enabled;
			this.cbxVC3Ch2.Checked							= _preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel2Enabled;
			this.cbxVC3Ch3.Checked							= _preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel3Enabled;
			this.cbxVC3Ch4.Checked							= _preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel4Enabled;
			this.cbxVC3Ch5.Checked							= _preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel5Enabled;
			this.cbxVC4Ch1.Checked							= _preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel1Enabled;
			this.cbxVC4Ch2.Checked							= _preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel2Enabled;
			this.cbxVC4Ch3.Checked							= _preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel3Enabled;
			this.cbxVC4Ch4.Checked							= _preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel4Enabled;
			this.cbxVC4Ch5.Checked							= _preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel5Enabled;
			this.tbrNumberOfRepeats.Value					= _preset.VariationTypeSettings.RepeaterParameters.NumberOfRepeats;
			this.tbrRepeatProbability.Value					= _preset.VariationTypeSettings.RepeaterParameters.RepeatProbability;
			this.tbrRandomBreaksSilenceProbability.Value	= _preset.VariationTypeSettings.RandomBreaksParameters.SilenceProbability;
			this.tbrRandomizationProbability.Value			= _preset.VariationTypeSettings.SliceOrderRandiomizerParameters.RandomizationProbability;
			this.tbrSlowDownProbalility.Value				= _preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownProbability;
			// SlowDownBy is stored as a percentage: 400 becomes factor 4 and then track bar value
			// 2.
			this.tbrSlowDownBy.Value						= CalculateTrackBarValue(_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownBy/100);
			this.cbxEnableTapeStop.Checked					= _preset.VariationTypeSettings.SlowDownSlicesParameters.EnableTapeStop;
			// The title changes only when a name is set, so loading an unnamed preset leaves the
			// previous title in place.
			if (_preset.PresetName.Length != 0)
			{
				this.Text									= "Patmulgen - " + _preset.PresetName;
			}
		}
		/// <summary>
		/// Inverts the 2^value mapping used by the track bar handlers by halving until 1 is
		/// reached. For 8: 8 becomes 4 and the count goes to 2, 4 becomes 2 and the count goes to
		/// 3, and 2 becomes 1, so it returns 3. A value of 1 returns 0 straight away.
		/// </summary>
		private int CalculateTrackBarValue(int realValue)
		{
			if (realValue == 1)
			{
				return 0;
			}	
			// An odd value above 1 only adds text to the status bar. The halving still runs with
			// integer division, so 3 returns 1.
			if ((realValue % 2) != 0)
			{
				this.statusBarPanel1.Text += "Error: Incorrect value detected. ";
			}
			int resultInt				= realValue;
			int nextValue				= 1;
			while (true)
			{
				resultInt				= resultInt/2;
				if (resultInt == 1)
				{
					break;
				}
				else
				{
					nextValue++;
				}
			}
			return nextValue;
		}
		protected override void OnActivated(EventArgs e) 
		{
			base.OnActivated (e);
			// Close about screen
			if (_frmAbout != null)
			{
				this.Enabled	= false;
				_frmAbout.DelayedClose();
				// Clearing the reference means that later activations, such as returning from
				// another window, skip this block.
				_frmAbout		= null;
				this.Enabled	= true;
				this.BringToFront();
			}
		}
		/// <summary>
		/// Enables each parameter group box used by any of the four configurations and disables the
		/// rest. The boxes that are enabled now go into a removal list; each configuration's type
		/// takes its box off the list and enables it, and whatever is left on the list is disabled.
		/// </summary>
		private void UpdateGroupBoxes()
		{
			ArrayList disableList = new ArrayList();
			if (this.gbRepeater.Enabled)
			{
				disableList.Add(this.gbRepeater);
			}
			if (this.gbRandomBreaks.Enabled)
			{
				disableList.Add(this.gbRandomBreaks);
			}
			if (this.gbSliceOrderRandomizer.Enabled)
			{
				disableList.Add(this.gbSliceOrderRandomizer);
			}
			if (this.gbSlowDown.Enabled)
			{
				disableList.Add(this.gbSlowDown);
			}
			EnableGroupBox(_preset.VariationConfigs.VariationConfig[0].VariationType, disableList);
			EnableGroupBox(_preset.VariationConfigs.VariationConfig[1].VariationType, disableList);
			EnableGroupBox(_preset.VariationConfigs.VariationConfig[2].VariationType, disableList);
			EnableGroupBox(_preset.VariationConfigs.VariationConfig[3].VariationType, disableList);
			foreach (GroupBox gbToDisable in disableList)
			{
				gbToDisable.Enabled = false;
			}
		}
		/// <summary>
		/// Bypass, Reverse Slice Order and Clear Slices have no parameters and fall through without
		/// touching anything. ArrayList.Remove ignores a box that is not in the list, so two
		/// configurations of the same type cause no problem.
		/// </summary>
		private void EnableGroupBox(Patmulgen.Model.VariationConfigVariationType variationType, ArrayList groupBoxesToDisable)
		{
			switch (variationType)
			{
				case Patmulgen.Model.VariationConfigVariationType.Repeater:
				{
					groupBoxesToDisable.Remove(this.gbRepeater);
					this.gbRepeater.Enabled = true;
					break;
				}
				case Patmulgen.Model.VariationConfigVariationType.Slice_Order_Randomizer:
				{
					groupBoxesToDisable.Remove(this.gbSliceOrderRandomizer);
					this.gbSliceOrderRandomizer.Enabled = true;
					break;
				}
				case Patmulgen.Model.VariationConfigVariationType.Random_Breaks:
				{
					groupBoxesToDisable.Remove(this.gbRandomBreaks);
					this.gbRandomBreaks.Enabled = true;
					break;
				}
				case Patmulgen.Model.VariationConfigVariationType.Slow_Down_Slices:
				{
					groupBoxesToDisable.Remove(this.gbSlowDown);
					this.gbSlowDown.Enabled = true;
					break;
				}
			}
		}
		#region System Events
		/// <summary>
		/// SavePreset also switches TopMost off for a while and then restores it from its saved
		/// value.
		/// </summary>
		private void cbAlwaysOnTop_CheckedChanged(object sender, System.EventArgs e)
		{
			base.TopMost		= cbAlwaysOnTop.Checked;
		}
		private void cbxEnableTapeStop_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationTypeSettings.SlowDownSlicesParameters.EnableTapeStop	= cbxEnableTapeStop.Checked;
		}
		/// <summary>
		/// Each channel check box writes one flag of one configuration. GenerateVariation reads
		/// these flags when it merges channels and takes the input character for every unchecked
		/// channel.
		/// </summary>
		private void cbxVC1Ch1_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel1Enabled	= cbxVC1Ch1.Checked;
		}
		private void cbxVC1Ch2_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel2Enabled	= cbxVC1Ch2.Checked;
		}
		private void cbxVC1Ch3_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel3Enabled	= cbxVC1Ch3.Checked;
		}
		private void cbxVC1Ch4_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel4Enabled	= cbxVC1Ch4.Checked;
		}
		private void cbxVC1Ch5_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].ChannelConfig.Channel5Enabled	= cbxVC1Ch5.Checked;
		}
		private void cbxVC2Ch1_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel1Enabled	= cbxVC2Ch1.Checked;
			
		}
		private void cbxVC2Ch2_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel2Enabled	= cbxVC2Ch2.Checked;
			
		}
		private void cbxVC2Ch3_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel3Enabled	= cbxVC2Ch3.Checked;
			
		}
		private void cbxVC2Ch4_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel4Enabled	= cbxVC2Ch4.Checked;
			
		}
		private void cbxVC2Ch5_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].ChannelConfig.Channel5Enabled	= cbxVC2Ch5.Checked;
			
		}
		private void cbxVC3Ch1_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel1Enabled	= cbxVC3Ch1.Checked;
			
		}
		private void cbxVC3Ch2_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel2Enabled	= cbxVC3Ch2.Checked;
			
		}
		private void cbxVC3Ch3_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel3Enabled	= cbxVC3Ch3.Checked;
			
		}
		private void cbxVC3Ch4_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel4Enabled	= cbxVC3Ch4.Checked;
			
		}
		private void cbxVC3Ch5_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].ChannelConfig.Channel5Enabled	= cbxVC3Ch5.Checked;
			
		}
		private void cbxVC4Ch1_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel1Enabled	= cbxVC4Ch1.Checked;
			
		}
		private void cbxVC4Ch2_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel2Enabled	= cbxVC4Ch2.Checked;
			
		}
		private void cbxVC4Ch3_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel3Enabled	= cbxVC4Ch3.Checked;
			
		}
		private void cbxVC4Ch4_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel4Enabled	= cbxVC4Ch4.Checked;
			
		}
		private void cbxVC4Ch5_CheckedChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].ChannelConfig.Channel5Enabled	= cbxVC4Ch5.Checked;
			
		}
		/// <summary>
		/// Reads the clipboard, pulls the drum sequence out of it, varies it through all four
		/// configurations and puts the edited text back on the clipboard. The status bar is cleared
		/// first and each outcome appends its own message, so several messages can show together.
		/// </summary>
		private void btnGenerateVariation_Click(object sender, System.EventArgs e)
		{
			this.statusBarPanel1.Text			= string.Empty;
			string clipBoardText				= string.Empty;
			string sourceSequenceString			= string.Empty;
			IDataObject iData					= Clipboard.GetDataObject();
			// Retrieve the data that matches the specified format (Text). Mono gives no data
			// object for an empty clipboard.
			if ((iData != null) && iData.GetDataPresent(DataFormats.Text)) 
			{
				clipBoardText					= ((string)iData.GetData(DataFormats.Text));
				// This is a plain substring test, so the exact tag text, including its quotes,
				// must appear.
				if (clipBoardText.IndexOf(cDrumsPresetTag) != -1)
				{
					// Extract sequence
					Regex regEx					= new Regex(@"(<property index="")[0-9]+("" name=""Sequence""><string>)[0-1]*(</string></property>)");
					// The first pattern finds the whole Sequence property element with its 0/1
					// string, the second takes the <string> element out of that match, and the
					// tags are then stripped. When nothing matches, the values are empty, the
					// sequence stays empty and the length check below fails.
					Match match					= regEx.Match(clipBoardText);
					Regex regEx2				= new Regex(@"(<string>)[0-1]*(</string>)");
					Match match2				= regEx2.Match(match.Value);
					sourceSequenceString		= match2.Value.Replace("<string>", "").Replace("</string>", "");
				}
				else
				{
					this.statusBarPanel1.Text	+= "No drums preset in clipboard. ";
				}
			}
			else
			{
				this.statusBarPanel1.Text		+= "No text was found in the clipboard. ";
			}
			// Start possible variation generation		
			string	variationPatternStr			= string.Empty;
			// Only a sequence of exactly 160 characters is processed. Any other length leads to
			// the message in the final branch when the tag was present.
			if (sourceSequenceString.Length == cSequenceLength)
			{
				// The configurations run in a fixed order, 1 to 4, each working on the previous
				// output, so a later Reverse or Clear acts on what the earlier stages produced.
				variationPatternStr				= GenerateVariation(sourceSequenceString, _preset.VariationConfigs.VariationConfig[0]);
				variationPatternStr				= GenerateVariation(variationPatternStr, _preset.VariationConfigs.VariationConfig[1]);
				variationPatternStr				= GenerateVariation(variationPatternStr, _preset.VariationConfigs.VariationConfig[2]);
				variationPatternStr				= GenerateVariation(variationPatternStr, _preset.VariationConfigs.VariationConfig[3]);

				if (clipBoardText != string.Empty)
				{
					if (variationPatternStr.Length == cSequenceLength)
					{
						bool presetPasteError = false;
						try 
						{
							// Every occurrence of the source sequence in the text is replaced, not
							// only the one in the Sequence element. Passing true keeps the data on
							// the clipboard after the application exits.
							Clipboard.SetDataObject(clipBoardText.Replace(sourceSequenceString, variationPatternStr), true);
						}
						catch
						{
							this.statusBarPanel1.Text	+= "Unable to paste to the clipboard. ";
							presetPasteError			= true;
						}
						if (!presetPasteError)
						{
							this.statusBarPanel1.Text	+= "Drum variation generated successfully. ";
						}
					}
					else
					{
						this.statusBarPanel1.Text		+= "Error: SequenceLength mismatch. ";
					}
				}
				else
				{
					this.statusBarPanel1.Text			+= "No drums preset sequence was found in the clipboard. ";
				}
			}
			else if (clipBoardText.IndexOf(cDrumsPresetTag) != -1)
			{
				this.statusBarPanel1.Text				+= "No drums preset sequence was found in the clipboard. ";
			}
		}
		/// <summary>
		/// Opens a new About form modally; it is separate from the splash instance held in
		/// _frmAbout.
		/// </summary>
		private void btnAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frmAbout = new frmAbout();
			frmAbout.ShowDialog();
		}
		/// <summary>
		/// Turns the shown text back into the enum name by replacing spaces with underscores, the
		/// reverse of frmMain_Load, and then refreshes which parameter boxes are enabled.
		/// </summary>
		private void cbVariationType1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].VariationType		= (Patmulgen.Model.VariationConfigVariationType)Enum.Parse(typeof(Patmulgen.Model.VariationConfigVariationType), ((string)cbVariationType1.SelectedItem).Replace(" ", "_"));
			UpdateGroupBoxes();
		}
		private void cbVariationType2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].VariationType		= (Patmulgen.Model.VariationConfigVariationType)Enum.Parse(typeof(Patmulgen.Model.VariationConfigVariationType), ((string)cbVariationType2.SelectedItem).Replace(" ", "_"));
			UpdateGroupBoxes();
		}
		private void cbVariationType3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].VariationType		= (Patmulgen.Model.VariationConfigVariationType)Enum.Parse(typeof(Patmulgen.Model.VariationConfigVariationType), ((string)cbVariationType3.SelectedItem).Replace(" ", "_"));
			UpdateGroupBoxes();
		}
		private void cbVariationType4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].VariationType		= (Patmulgen.Model.VariationConfigVariationType)Enum.Parse(typeof(Patmulgen.Model.VariationConfigVariationType), ((string)cbVariationType4.SelectedItem).Replace(" ", "_"));
			UpdateGroupBoxes();
		}
		/// <summary>
		/// Track bar values 0 to 5 become 1, 2, 4, 8, 16 or 32 slices. The label shows the slice
		/// count, not the bar position.
		/// </summary>
		private void tbrNumberOfSlices1_ValueChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[0].NumberOfSlices		= (int)Math.Pow(2, this.tbrNumberOfSlices1.Value);
			this.lblNumberOfSlices1.Text									= _preset.VariationConfigs.VariationConfig[0].NumberOfSlices.ToString();
		}
		private void tbrNumberOfSlices2_ValueChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[1].NumberOfSlices		= (int)Math.Pow(2, this.tbrNumberOfSlices2.Value);
			this.lblNumberOfSlices2.Text									= _preset.VariationConfigs.VariationConfig[1].NumberOfSlices.ToString();
		}
		private void tbrNumberOfSlices3_ValueChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[2].NumberOfSlices		= (int)Math.Pow(2, this.tbrNumberOfSlices3.Value);
			this.lblNumberOfSlices3.Text									= _preset.VariationConfigs.VariationConfig[2].NumberOfSlices.ToString();
		}
		private void tbrNumberOfSlices4_ValueChanged(object sender, System.EventArgs e)
		{
			_preset.VariationConfigs.VariationConfig[3].NumberOfSlices		= (int)Math.Pow(2, this.tbrNumberOfSlices4.Value);
			this.lblNumberOfSlices4.Text									= _preset.VariationConfigs.VariationConfig[3].NumberOfSlices.ToString();
		}
		private void tbrSlowDownProbalility_ValueChanged(object sender, System.EventArgs e)
		{
			this.lblSlowDownProbalility.Text										= this.tbrSlowDownProbalility.Value.ToString() + " %";
			_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownProbability	= this.tbrSlowDownProbalility.Value;
		}
		private void tbrSlowDownBy_ValueChanged(object sender, System.EventArgs e)
		{
			// Track bar values 0 to 3 become 100, 200, 400 or 800 percent; GenerateVariation
			// divides by 100 to get the stretch factor.
			int value														= (int)Math.Pow(2, this.tbrSlowDownBy.Value) * 100;
			this.lblSlowDownBy.Text											= value.ToString() + " %";
			_preset.VariationTypeSettings.SlowDownSlicesParameters.SlowDownBy	= value;
		}
		private void tbrRandomBreaksSilenceProbability_ValueChanged(object sender, System.EventArgs e)
		{
			this.lblRandomBreaksSilenceProbability.Text											= this.tbrRandomBreaksSilenceProbability.Value.ToString() + " %";
			_preset.VariationTypeSettings.RandomBreaksParameters.SilenceProbability	= this.tbrRandomBreaksSilenceProbability.Value;
		}

		/// <summary>
		/// The bar runs from 1 to 31. GenerateVariation writes each held slice NumberOfRepeats + 1
		/// times before it takes the next one.
		/// </summary>
		private void tbrNumberOfRepeats_ValueChanged(object sender, System.EventArgs e)
		{
			this.lblNumberOfRepeats.Text									= this.tbrNumberOfRepeats.Value.ToString();
			_preset.VariationTypeSettings.RepeaterParameters.NumberOfRepeats = this.tbrNumberOfRepeats.Value;
		}

		private void tbrRepeatProbability_ValueChanged(object sender, System.EventArgs e)
		{
			this.lblRepeatProbability.Text										= this.tbrRepeatProbability.Value.ToString() + " %";
			_preset.VariationTypeSettings.RepeaterParameters.RepeatProbability	= this.tbrRepeatProbability.Value;
		}

		private void tbrRandomizationProbability_ValueChanged(object sender, System.EventArgs e)
		{
			this.lblRandomizationProbability.Text													= this.tbrRandomizationProbability.Value.ToString() + " %";
			_preset.VariationTypeSettings.SliceOrderRandiomizerParameters.RandomizationProbability	= this.tbrRandomizationProbability.Value;
		}
		/// <summary>
		/// Buttons are told apart by reference, so a new toolbar button needs its own branch here.
		/// </summary>
		private void tblPresets_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.tbtnSavePreset) 
			{
				SavePreset();
			}
			else if (e.Button == this.tbtnRefresh) 
			{
				RefreshPresetTree();
			}
			else if (e.Button == this.tbtnDeletePreset) 
			{
				DeletePreset();
			}
		}
		/// <summary>
		/// Double-clicking loads whichever node is selected; with nothing selected, LoadPreset does
		/// nothing.
		/// </summary>
		private void tvPresets_DoubleClick(object sender, System.EventArgs e)
		{
			LoadPreset();
		}
		#endregion
		#region Preset handling
		/// <summary>
		/// Shows a preset save dialog and saves the _preset object in an xml file with the name supplied by the save dialog.
		/// </summary>
		private void SavePreset()
		{
			// TopMost is switched off while the save dialog and message boxes are open, and it is
			// restored at the end on every path, including a cancelled dialog.
			bool orgTopMostState									= base.TopMost;
			base.TopMost											= false;
			frmSavePreset frmSavePreset = new frmSavePreset();
			frmSavePreset.PresetName								= _preset.PresetName;
			if (frmSavePreset.ShowDialog() == DialogResult.OK)
			{
				bool write											= true;
				// Confirmation is asked only when the name differs from the current preset's name
				// and the file exists, so saving under the current name overwrites without asking.
				if ((_preset.PresetName != frmSavePreset.PresetName) && (File.Exists(_presetPath + frmSavePreset.PresetName + ".xml")))
				{
					// Show overwrite
					if (MessageBox.Show("Overwrite preset \"" + frmSavePreset.PresetName + "\"?", 
										"Overwrite Preset Confirmation", 
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question) == DialogResult.No)
					{
						write										= false;
					}
				}
				if (write)
				{
					// The name is stored before serializing so that the file records it, and it
					// stays changed even when writing fails.
					_preset.PresetName								= frmSavePreset.PresetName;
					XmlTextWriter xmlWriter = null;
					try
					{
						xmlWriter									= new XmlTextWriter(_presetPath + frmSavePreset.PresetName + ".xml",System.Text.Encoding.UTF8);
						XmlSerializer serializer					= new XmlSerializer(typeof(Patmulgen.Model.Preset));
						serializer.Serialize(xmlWriter, _preset);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Unable to save preset. " + ex.Message, "Save Preset Error", MessageBoxButtons.OK,  MessageBoxIcon.Error);
					}
					finally 
					{
						if (xmlWriter != null)
						{
							xmlWriter.Close();
						}
					}
					// The tree is refreshed whether or not serialization succeeded.
					RefreshPresetTree();
				}
			}
			base.TopMost											= orgTopMostState;
		}
		/// <summary>
		/// Loads and deserializes an xml file stored in the Presets folder and represents a Patmulgen.Model.Preset object to the _preset object.
		/// </summary>
		private void LoadPreset()
		{
			// Reads the path that RefreshPresetTree stored in the node's Tag.
			if (this.tvPresets.SelectedNode != null)
			{
				StreamReader sr = null;
				try 
				{
					sr								= new StreamReader((string)this.tvPresets.SelectedNode.Tag, System.Text.Encoding.UTF8);
					XmlReaderSettings readerSettings	= new XmlReaderSettings();
					// The reader refuses DTDs and resolves no external resources while reading the
					// file.
					readerSettings.DtdProcessing	= DtdProcessing.Prohibit;
					readerSettings.XmlResolver		= null;
					XmlReader xmlReader				= XmlReader.Create(sr, readerSettings);
					XmlSerializer serializer		= new XmlSerializer(typeof(Patmulgen.Model.Preset));
					// The deserialized object replaces _preset before the GUI is updated, so an
					// exception from InitGUIFromPreset is caught below with the new preset already
					// in place.
					_preset							= (Patmulgen.Model.Preset)serializer.Deserialize(xmlReader);
					// A file without version data gets the running assembly's version here, before
					// the controls are filled.
					InitVersionInfo();
					InitGUIFromPreset();
				} 
				catch (Exception ex)
				{
					MessageBox.Show("Unable to load preset. " + ex.Message, "Load Preset Error", MessageBoxButtons.OK,  MessageBoxIcon.Error);
				}
				finally 
				{
					if (sr != null)
					{
						sr.Close();
					}
				}
			}
		}
		/// <summary>
		/// Deletes the selected preset file in in the Presets folder.
		/// </summary>
		private void DeletePreset()
		{
			// Only the file is deleted; _preset and the controls keep their values, so the deleted
			// settings can be saved again.
			if (this.tvPresets.SelectedNode != null)
			{
				if (MessageBox.Show("Delete preset \"" + this.tvPresets.SelectedNode.Text + "\"?", 
					"Delete Preset Confirmation", 
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					try 
					{
						File.Delete((string)this.tvPresets.SelectedNode.Tag);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Unable to delete preset. " + ex.Message, "Delete Preset Error", MessageBoxButtons.OK,  MessageBoxIcon.Error);
					}
					// The tree is rebuilt even if the delete failed.
					RefreshPresetTree();
				}
			}
		}
		#endregion
		#endregion
	}
}
