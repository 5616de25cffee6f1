namespace DataCentral
{
	public class PropertyPriceData
	{
        /// <summary>
        /// The float arguments are widened to double on storage, so the stored prices carry float
        /// precision only.
        /// </summary>
        public PropertyPriceData(string name, int index, float basePrice, float priceRate, int limit)
		{
			this.ࢸ=name;
			this.bcw=index;
			this.ࢃ=basePrice;
			this.ࢴ=priceRate;
			this.bcx=limit;
		}

		string nameValue;
		int indexValue;
		double basePriceValue;
		double priceRateValue;
		int limitValue;

        public string ࢸ
        {
            get { return this.nameValue; }
            private set { this.nameValue = value; }
        }
        public int bcw
        {
            get { return this.indexValue; }
            private set { this.indexValue = value; }
        }
        public double ࢃ
        {
            get { return this.basePriceValue; }
            private set { this.basePriceValue = value; }
        }
        public double ࢴ
        {
            get { return this.priceRateValue; }
            private set { this.priceRateValue = value; }
        }
        public int bcx
        {
            get { return this.limitValue; }
            private set { this.limitValue = value; }
        }
        /// <summary>
        /// True only when the limit is above zero; a zero or negative limit gives false.
        /// </summary>
        public bool bcy
        {
            get { return this.bcx>0; }
        }
    }
}
