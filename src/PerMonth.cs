namespace kakeibo
{
	/// <summary>
	/// PerMonth の概要の説明です。
	/// </summary>
	public class PerMonth
	{
		/// <summary>
		/// Month totals for payments and receipts; both start at zero.
		/// </summary>
		private int payTotal;
		private int receiveTotal;
		public PerMonth()
		{
		}
	}
}
