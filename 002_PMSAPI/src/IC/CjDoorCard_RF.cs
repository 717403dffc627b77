namespace PMSAPI.IC
{
    /// <summary>
    /// 创捷公司的智能卡（RF IC 门锁，发卡器 ICDLL_RF）
    /// </summary>
    public class CjDoorCard_RF : CjDoorCard
    {
    }
}
