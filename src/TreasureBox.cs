using UnityEngine;
/// <summary>
/// 宝箱类
/// </summary>
public class TreasureBox
{

    public TreasureBoxType boxType = TreasureBoxType.copperBox;
    public TreasureBoxState boxState = TreasureBoxState.didNotOpen;
    public string openTime = "736487634";

    /// <summary>
    /// 创建一个宝箱
    /// </summary>
    /// <param name="_boxType">宝箱颜色类型</param>
    /// <param name="_boxState">宝箱的状态</param>
    /// <param name="_time">可以打开的时间</param>
    public TreasureBox(TreasureBoxType _boxType, TreasureBoxState _boxState, string _time)
    {
        this.boxType = _boxType;
        this.boxState = _boxState;
        this.openTime = _time;
    }


}
