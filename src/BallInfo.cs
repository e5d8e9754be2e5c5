/*
 * Plain data holder that copies its five constructor arguments into public fields; the color array
 * is kept by reference, not copied.
 */
using UnityEngine;

public class BallInfo
{
    public int ballLife;
    public int ballDeltLife;
    public int ballSize;
    public int destroyRewardCoin;
    public int[] ballColor;
    public BallInfo(int _ballLife, int _ballDeltLife, int _ballSize,int _destroyRewardCoin ,int[] _ballColor)
    {
        ballLife = _ballLife;
        ballDeltLife = _ballDeltLife;
        ballSize = _ballSize;
        destroyRewardCoin = _destroyRewardCoin;
        ballColor = _ballColor;
    }

}
