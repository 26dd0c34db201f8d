/*
 * Combo boxes that size their drop-down list to the widest item text, plus an image variant that
 * draws each item's picture centred instead of text. SourceComboBox copies an array's elements
 * into Items or binds any other source, then recomputes the drop-down width at once and again on
 * each font change. ImageComboBox hands its list to that constructor, sizes rows by the first
 * image and disposes every item's image when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX {
	public class SourceComboBox : ComboBox {
		private bool IsDisposed_SourceComboBox = false;

		public SourceComboBox (object dataSource, string displayMember = null, string valueMember = null) {
			// dataSource must not be null, since GetType is called on it; a List such as
			// ImageComboBox's is bound through DataSource rather than copied.
			if ( dataSource.GetType().IsArray ) {
				this.Items.AddRange(dataSource as object[]);
			}
			else {
				this.DataSource = dataSource;
			}
            
            if ( displayMember != null ) {
                this.DisplayMember = displayMember;
            }
            if ( valueMember != null ) {
                this.ValueMember = valueMember;
            }

			ChangeDropDownWidth(this, null);
            this.FontChanged += new EventHandler( ChangeDropDownWidth );
		}

		private void ChangeDropDownWidth (object sender, EventArgs e) {
			// ObsParamListItem entries are measured by their caption, any other item by its
			// display text.
			IEnumerable<object> items = this.Items.Cast<object>();
			// Takes the widest measured text, e.g. items of 80 and 120 pixels give 120; an empty
			// list falls back to 150.
			this.DropDownWidth =
				items.Count() > 0 ?
					items.Max( item => TextRenderer.MeasureText( item is OBS_CONTROLS.ObsParamListItem ? ((OBS_CONTROLS.ObsParamListItem)item).Caption : this.GetItemText( item ), this.Font ).Width ) :
					150;
		}

        protected override void Dispose (bool disposing) {
            // Each class keeps its own flag so its cleanup runs only once even if Dispose is
            // called again.
            if ( IsDisposed_SourceComboBox ) return;

            IsDisposed_SourceComboBox = true;

            if ( disposing ) {
                this.FontChanged -= new EventHandler( ChangeDropDownWidth );
                this.DataSource = null;
            }

            base.Dispose(disposing);
        }
	}

	public class ImageComboBox : SourceComboBox {
        private bool IsDisposed_ImageComboBox = false;

		private List<ImageSelectionListItem> mImageList = new List<ImageSelectionListItem>();

		public ImageComboBox (List<ImageSelectionListItem> imageList, string displayMember = null, string valueMember = null) : base (imageList, displayMember, valueMember) {
			mImageList = imageList;
            // The list needs at least one item, and every row gets the first image's height
            // because drawing is fixed-height.
            this.ItemHeight = imageList[0].Image.Height;

            this.DrawMode = DrawMode.OwnerDrawFixed;
		}

        protected override void Dispose (bool disposing) {
            if ( IsDisposed_ImageComboBox ) return;

            IsDisposed_ImageComboBox = true;

            if ( disposing ) {
                foreach ( ImageSelectionListItem item in mImageList ) {
                    item.Dispose();
                }

                mImageList.Clear();
            }

            base.Dispose(disposing);
        }

		public List<ImageSelectionListItem> ImageList {
			get { return mImageList; }
			set { mImageList = value; }
		}

		protected override void OnDrawItem (DrawItemEventArgs e) {
			base.OnDrawItem(e);

			e.DrawBackground();
			e.DrawFocusRectangle();

			if ( e.Index >= 0 && e.Index < mImageList.Count ) {
				Image img = ((ImageSelectionListItem)Items[ e.Index ]).Image;

				// Integer division centres the image: bounds left 0 and width 200 with a 32-pixel
				// image gives 100 - 16 = 84.
				float xPos = (float)( e.Bounds.Left + e.Bounds.Width / 2 - img.Width / 2 );

				e.Graphics.DrawImage (img, xPos, e.Bounds.Top);
			}
		}
	}

	public class ImageSelectionListItem {

		public ImageSelectionListItem (object value, Image image) {
			this.Value = value;
			this.Image = image;
		}

        /// <summary>
        /// Called from ImageComboBox.Dispose for each item.
        /// </summary>
        public void Dispose() {
			this.Value = null;
            if ( this.Image != null ) {
                this.Image.Dispose();
            }
			this.Image = null;
        }

        public object Value { get; set; }
        public Image Image { get; set; }

		public override string ToString () {
			return Value.ToString();
		}
	}
}
