/*
 * Holds one purchasable property's price entry: its name, index, base price, price rate and
 * purchase limit, all set once by the constructor, plus the current and next values that callers
 * fill in.
 */
namespace DataCentral
{
	public class PropertyPriceData
	{
        /// <summary>
        /// The float prices are widened to double when stored.
        /// </summary>
        public PropertyPriceData(string name, int index, float basePrice, float priceRate, int limit)
		{
			this.property=name;
			this.index=index;
			this.price=basePrice;
			this.priceRate=priceRate;
			this.limit=limit;
		}

		string nameValue;
		int indexValue;
		double basePriceValue;
		double priceRateValue;
		int limitValue;

        public string property
        {
            get { return this.nameValue; }
            private set { this.nameValue = value; }
        }
        public int index
        {
            get { return this.indexValue; }
            private set { this.indexValue = value; }
        }
        public double price
        {
            get { return this.basePriceValue; }
            private set { this.basePriceValue = value; }
        }
        public double priceRate
        {
            get { return this.priceRateValue; }
            private set { this.priceRateValue = value; }
        }
        public int limit
        {
            get { return this.limitValue; }
            private set { this.limitValue = value; }
        }
        /// <summary>
        /// The property's value now and after one more purchase, as the upgrade panels show them.
        /// </summary>
        public double curProperty { get; set; }
        public double postProperty { get; set; }
        /// <summary>
        /// False once limit is 0 or below; only the constructor sets limit, so this value never
        /// changes after construction.
        /// </summary>
        public bool canBuyMore
        {
            get { return this.limit>0; }
        }
    }
}
