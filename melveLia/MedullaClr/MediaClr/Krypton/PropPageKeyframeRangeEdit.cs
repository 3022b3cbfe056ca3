using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// Changes effect parameters over the media's cut range: a row per parameter with a button
	/// for each step of the chosen category (fixed amounts, or percentages), and tools that add
	/// keyframes at the range's bounds or delete the keyframes in it. The parameter control does
	/// the work; the page asks it which rows can act now.
	/// </summary>
	public partial class PropPageKeyframeRangeEdit : UserControl, IPropertryPage
	{
		private readonly ToolStrip toolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
		private readonly ToolStripButton procentButton = new ToolStripButton("%") { CheckOnClick = true, ToolTipText = "Change by percent" };
		private readonly ToolStripButton addBoundsButton = new ToolStripButton("Add keyframes at bounds");
		private readonly ToolStripButton deleteButton = new ToolStripButton("Delete keyframes");
		private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
		/// <summary>
		/// These are parallel lists: row i holds the buttons of parameter i. AddParameter appends
		/// to both and uses the row count as the table row.
		/// </summary>
		private readonly List<Parameter> mParameters = new List<Parameter>();
		private readonly List<FlowLayoutPanel> mButtonRows = new List<FlowLayoutPanel>();

		public PropPageKeyframeRangeEdit()
		{
			Text = "Keyframes";
			toolStrip.Items.AddRange(new ToolStripItem[] { procentButton, addBoundsButton, deleteButton });
			Controls.Add(table);
			Controls.Add(toolStrip);
			// Changing the category rebuilds every row's buttons.
			procentButton.CheckedChanged += (s, e) => FillButtons();
			// Each parameter gets its own call, with the cut range read at the click.
			addBoundsButton.Click += (s, e) => ForEachParameter(p => ParameterControl.AddKeyframes(Args(new AddKeyframesArgs(), p)));
			deleteButton.Click += (s, e) => ForEachParameter(p => ParameterControl.DeleteKeyframes(Args(new DeleteKeyframesArgs(), p)));
			// Application.Idle is static and keeps a handler's target alive, so Dispose takes it
			// off whatever the disposing flag.
			Application.Idle += Application_Idle;
		}

		protected override void Dispose(bool disposing)
		{
			Application.Idle -= Application_Idle;
			base.Dispose(disposing);
		}

		[DefaultValue(null)]
		public MediaPropertyComponent MediaProperty { get; set; }

		[DefaultValue(null)]
		public IParameterControl ParameterControl { get; set; }

		[DefaultValue(true)]
		public bool ToolStripVisible { get { return toolStrip.Visible; } set { toolStrip.Visible = value; } }

		[DefaultValue(true)]
		public bool ProcentModeVisible { get { return procentButton.Visible; } set { procentButton.Visible = value; } }

		[DefaultValue(true)]
		public bool AddBoundsKeyframesButtonVisible { get { return addBoundsButton.Visible; } set { addBoundsButton.Visible = value; } }

		[DefaultValue(true)]
		public bool DeleteKeyframesButtonVisible { get { return deleteButton.Visible; } set { deleteButton.Visible = value; } }

		public void AddParameter(Parameter parameter)
		{
			mParameters.Add(parameter);
			var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
			table.Controls.Add(new Label { Text = parameter.Name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, mButtonRows.Count);
			table.Controls.Add(row, 1, mButtonRows.Count);
			mButtonRows.Add(row);
			// This rebuilds all rows, not only the new one.
			FillButtons();
		}

		private ModifyCategory Category
		{
			get { return procentButton.Checked ? ModifyCategory.Procent : ModifyCategory.Increment; }
		}

		/// <summary>The media's cut range, which the page acts on.</summary>
		private TimeBounds Bounds
		{
			get
			{
				if (MediaProperty == null || !MediaProperty.Online)
					return TimeBounds.Disabled;
				return TimeBounds.FromFromAbsValue(MediaProperty.MediaCutInTimeCode, MediaProperty.MediaCutOutTimeCode);
			}
		}

		/// <summary>
		/// This stamps the parameter's ID and the current bounds, which are read anew on each call.
		/// </summary>
		private T Args<T>(T args, Parameter parameter) where T : ParameterRangeArgs
		{
			args.ParamID = parameter.ParamID;
			args.Bounds = Bounds;
			return args;
		}

		private void ForEachParameter(Action<Parameter> action)
		{
			// With no parameter control linked, nothing runs.
			if (ParameterControl == null)
				return;
			foreach (Parameter p in mParameters)
				action(p);
		}

		private void FillButtons()
		{
			for (int i = 0; i < mParameters.Count; i++)
			{
				Parameter p = mParameters[i];
				FlowLayoutPanel row = mButtonRows[i];
				// Old buttons go first. A parameter without a metric, or without modifiers for the
				// category, keeps an empty row.
				row.Controls.Clear();
				ValueModifier[] modifiers;
				if (p.Metric == null || !p.Metric.Modifiers.TryGetValue(Category, out modifiers))
					continue;
				foreach (ValueModifier m in modifiers)
				{
					ValueModifier modifier = m;
					// Modifier text wins; otherwise Add is shown when non-zero, else Mul. For
					// example, Add 2.5 gives "+2.5", Add -1 gives "-1", and Mul 1.5 gives "x1.5".
					string text = modifier.Text ?? (modifier.Add != 0 ? modifier.Add.ToString("+0.##;-0.##") : "x" + modifier.Mul.ToString("0.##"));
					var button = new Button { Text = text, AutoSize = true };
					// Each handler keeps its own modifier and parameter. The control is checked at
					// the click, as it may change after the buttons are built.
					button.Click += (s, e) =>
					{
						if (ParameterControl != null)
							ParameterControl.AddValue(Args(new ParameterAddArgs { Modifier = modifier, Minimum = p.Metric.Minimum, Maximum = p.Metric.Maximum, Text = p.Name }, p));
					};
					row.Controls.Add(button);
				}
			}
		}

		/// <summary>
		/// Enables the rows whose parameter can change now, and the tools where keyframes are.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			// This runs whenever the message queue empties, so it stops early while the page is
			// hidden or unlinked.
			if (ParameterControl == null || !Visible)
				return;
			bool any = false, bounds = false, keyframes = false;
			for (int i = 0; i < mParameters.Count; i++)
			{
				var status = Args(new ParameterStatusArgs(), mParameters[i]);
				ParameterControl.GetStatus(status);
				bool valid = status.Status == ParamaterStatus.Valid;
				mButtonRows[i].Enabled = valid;
				// The three flags are or-ed over all parameters separately. Add is enabled when
				// some parameter has a layer and some lacks keyframes at the bounds. Delete is
				// enabled when some has keyframes in the range.
				any |= status.Status != ParamaterStatus.NoLayer;
				bounds |= !status.HasBoundsKeyframes;
				keyframes |= status.HasRangeKeyframes;
			}
			addBoundsButton.Enabled = any && bounds;
			deleteButton.Enabled = any && keyframes;
		}

		public bool Modified
		{
			// Each button acts at once, so the page never holds unapplied changes.
			get { return false; }
		}

		public bool UndoAble
		{
			get { return false; }
		}

		public void Setup()
		{
		}

		public void Undo()
		{
		}

		/// <summary>The page changes the parameters at once; there is nothing left to apply.</summary>
		public bool Apply()
		{
			return true;
		}
	}
}
