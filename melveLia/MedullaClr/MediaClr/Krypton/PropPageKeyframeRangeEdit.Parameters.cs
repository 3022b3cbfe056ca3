using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The keyframe range page's parameters and what it hands its parameter control: the rows it
	/// lists (a name, an id, and the factor, limits and steps of its value), and the arguments of
	/// a value change, a status query, and keyframes added or deleted in a time range.
	/// </summary>
	public partial class PropPageKeyframeRangeEdit
	{
		/// <summary>
		/// Does the page's work on the parameters it lists, each known by its id.
		/// </summary>
		public interface IParameterControl
		{
			/// <summary>
			/// Changes the parameter's keyframes in the range by the modifier, within the limits.
			/// </summary>
			void AddValue(ParameterAddArgs args);

			/// <summary>
			/// Tells whether the range (and its first and last frame) holds keyframes.
			/// </summary>
			void GetStatus(ParameterStatusArgs args);

			/// <summary>
			/// Adds keyframes at the start and end of the range.
			/// </summary>
			void AddKeyframes(AddKeyframesArgs args);

			/// <summary>
			/// Deletes the keyframes within the range.
			/// </summary>
			void DeleteKeyframes(DeleteKeyframesArgs args);
		}

		/// <summary>
		/// The kinds of steps a parameter's value is changed by: fixed amounts, or percentages.
		/// </summary>
		public enum ModifyCategory
		{
			Increment,
			Procent
		}

		/// <summary>
		/// What a status query found; Valid when the range holds keyframes to change.
		/// </summary>
		public enum ParamaterStatus
		{
			Valid,
			NoLayer,
			NoKeyframes
		}

		/// <summary>
		/// One step: the value becomes value * Mul + Add. Text names the step on its button; without
		/// one the page makes it from the numbers.
		/// </summary>
		public class ValueModifier
		{
			public ValueModifier(string text, double mul, double add)
			{
				Text = text;
				Mul = mul;
				Add = add;
			}

			public string Text { get; private set; }

			public double Mul { get; private set; }

			public double Add { get; private set; }
		}

		/// <summary>
		/// The factor between a parameter's value and what is shown of it, its limits (of the
		/// parameter's own value type), and its steps by category.
		/// </summary>
		public class Metric
		{
			public Metric(object mul, object minimum, object maximum, Dictionary<ModifyCategory, ValueModifier[]> modifiers)
			{
				Mul = mul;
				Minimum = minimum;
				Maximum = maximum;
				Modifiers = modifiers;
			}

			public object Mul { get; private set; }

			public object Minimum { get; private set; }

			public object Maximum { get; private set; }

			public Dictionary<ModifyCategory, ValueModifier[]> Modifiers { get; private set; }
		}

		/// <summary>
		/// A row of the page: the parameter's name, its id for the parameter control, its metric.
		/// </summary>
		public class Parameter
		{
			public Parameter(string name, Guid paramID, Metric metric)
			{
				Name = name;
				ParamID = paramID;
				Metric = metric;
			}

			public string Name { get; private set; }

			public Guid ParamID { get; private set; }

			public Metric Metric { get; private set; }
		}

		/// <summary>
		/// The parameter and the time range an action is for.
		/// </summary>
		public class ParameterRangeArgs : EventArgs
		{
			public Guid ParamID;
			public TimeBounds Bounds;
		}

		/// <summary>
		/// A change of the parameter's value in the range: the step, the limits of the parameter's
		/// value type, and the text the change is undone under.
		/// </summary>
		public class ParameterAddArgs : ParameterRangeArgs
		{
			public ValueModifier Modifier;
			public object Minimum;
			public object Maximum;
			public string Text;
		}

		/// <summary>
		/// Filled by the parameter control: whether a layer is there to change, and where the range
		/// holds keyframes.
		/// </summary>
		public class ParameterStatusArgs : ParameterRangeArgs
		{
			public ParamaterStatus Status;
			public bool HasBoundsKeyframes;
			public bool HasRangeKeyframes;
		}

		public class AddKeyframesArgs : ParameterRangeArgs
		{
		}

		public class DeleteKeyframesArgs : ParameterRangeArgs
		{
		}
	}
}
