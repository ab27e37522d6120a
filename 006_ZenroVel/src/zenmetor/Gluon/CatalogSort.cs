namespace zenmetor.Gluon {

	/// <summary>
	/// If you would like to add a new sort order, which can be used with totalSort or totalSortHook,
	/// simply add a new entry to CatalogSort, then implement the comparator in QuerySort.init().
	/// </summary>
	public enum CatalogSort {
		/// <summary>
		/// Each sort order comes in an ascending and a descending pair.
		/// </summary>
		NAME_ASC,
		NAME_DESC,
		PRICE_ASC,
		PRICE_DESC,
		CURRENCY_ASC,
		CURRENCY_DESC,
		CUSTOM_ASC,
		CUSTOM_DESC
	}
}
