/*
 * Describes one filter entry: its label, its type, its checked state, the colours used to display
 * and print it, and a free user Tag. Each property setter stores the new value and raises
 * PropertyChanged with the property's name, but only when the value actually differs. Dispose
 * drops the Tag and every event subscriber, so bindings stop getting notices afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI
{
	///<summary>
	/// filter description of AssortmentFilter
	///</summary>
	public class AssortmentFilterDescription : IDisposable, INotifyPropertyChanged
	{
		// mfields
		private string mText = "Text";
		/// <summary>
		/// Starts at the enum's default value until Type is assigned.
		/// </summary>
		private AssortmentFilterType mType;
		/// <summary>
		/// New filters start out checked.
		/// </summary>
		private bool mChecked = true;
		private Color mHighlight = Color.ForestGreen;
		private AssortmentFilterPrintColor mPrintColors;

		// IDisposable
		public void Dispose()
		{
			// Clearing the private delegate detaches every PropertyChanged subscriber at once, so
			// later property changes raise no event.
			this.Tag = null;
			this.mPropertyChanged = null;
		} // Dispose()

		// INotifyPropertyChanged
		private PropertyChangedEventHandler mPropertyChanged;
		/// <summary>
		/// The explicit add/remove over a private field is what lets Dispose remove all handlers by
		/// nulling one delegate.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { this.mPropertyChanged += value; }
			remove { this.mPropertyChanged -= value; }
		}
		public void OnPropertyChanged(string propertyName)
		{
			// With no subscribers attached, raising a change does nothing.
			if (this.mPropertyChanged != null)
			{
				this.mPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		///<summary>
		/// Text of the Filter
		///</summary>
		public string Text
		{
			get { return this.mText; }
			// Assigning the same string again raises no event; the comparison is by string value,
			// not by reference.
			set { if (this.mText != value)
				{
					this.mText = value;
					this.OnPropertyChanged("Text");
				}
			}
		}
		///<summary>
		/// typeof filter
		///</summary>
		public AssortmentFilterType Type
		{
			get { return this.mType; }
			set { if (this.mType != value)
				{
					this.mType = value;
					this.OnPropertyChanged("Type");
				}
			}
		}
		///<summary>
		/// Is checked
		///</summary>
		public bool Checked
		{
			get { return this.mChecked; }
			set { if (this.mChecked != value)
				{
					this.mChecked = value;
					this.OnPropertyChanged("Checked");
				}
			}
		}
		///<summary>
		/// highlight color for displaying
		///</summary>
		public Color Highlight
		{
			get { return this.mHighlight; }
			// Color equality also compares the name state, so assigning Color.FromArgb with
			// ForestGreen's ARGB still counts as a change and raises the event.
			set { if (this.mHighlight != value)
				{
					this.mHighlight = value;
					this.OnPropertyChanged("Highlight");
				}
			}
		}
		///<summary>
		/// AssortmentFilterPrintColor
		///</summary>
		public AssortmentFilterPrintColor PrintColors
		{
			get { return this.mPrintColors; }
			set { if (this.mPrintColors != value)
				{
					this.mPrintColors = value;
					this.OnPropertyChanged("PrintColors");
				}
			}
		}
		///<summary>
		/// Tag for user objects
		///</summary>
		public object Tag { get; set; }
	} // class AssortmentFilterDescription
} // namespace melveLia.Heroglyph.UI
