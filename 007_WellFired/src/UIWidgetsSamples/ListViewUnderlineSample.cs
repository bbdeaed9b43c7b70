using UIWidgetsSamples;

namespace UIWidgetsSamples {
	/// <summary>
	/// ListView underline sample.
	/// </summary>
	public class ListViewUnderlineSample : UIWidgets.ListViewCustom<ListViewUnderlineSampleComponent, ListViewUnderlineSampleItemDescription> {
		/// <summary>
		/// The items comparison.
		/// </summary>
		private System.Comparison<ListViewUnderlineSampleItemDescription> itemsComparison = (x, y) => {
			// Orders by Name using the current culture; a null Name on the left-hand item throws.
			return x.Name.CompareTo (y.Name);
		};

		/// <summary>
		/// Set items comparison.
		/// </summary>
		public override void Start () {
			// Items are sorted by Name from Start onward.
			DataSource.Comparison = itemsComparison;
		}
	}
}
