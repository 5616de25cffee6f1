using SimpleJson;

namespace DataCentral
{
    class BloodAction : BaseAction
    {
        public override void OnResponse(ref double id, double arg)
        {
            if (LocalData.itemData[(int)id].type == 1)
                Visitor.pL.perk.bloodMinLevel++;
            else
                Visitor.pL.perk.bloodMinLevel += 5;
        }
    }
}
