/*
 * Raises the hero's HP by the enemy record at index id: one point for type 1 enemies, five for any
 * other type.
 */
using SimpleJson;

namespace DataCentral
{
    class BloodAction : BaseAction
    {
        public override void OnResponse(ref double id, double arg)
        {
            if (LocalData.Enemies[(int)id].Type == 1)
                Visitor.stageData.HeroModel.HP++;
            else
                Visitor.stageData.HeroModel.HP += 5;
        }
    }
}
