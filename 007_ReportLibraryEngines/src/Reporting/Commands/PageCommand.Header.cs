// PageCommand, side-by-side header: the subject header's market area box tells the page its market
// area was changed outside the page's own fields.
namespace ReportLibrary.Engines.Reporting.Commands
{
	public partial class PageCommand
	{
		/// <summary>True once the market area was changed outside the page (header box).</summary>
		public bool MarketAreaChangedExternally { get; set; }

		public void SetMarketAreaExternalChange()
		{
			MarketAreaChangedExternally = true;
		}
	}
}
