/// <summary>
/// 失败页, 点击屏幕回到主页 (由GameController处理)
/// </summary>
public class FailedPanel : EffectWidget
{
}
