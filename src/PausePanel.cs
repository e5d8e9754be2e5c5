/// <summary>
/// 暂停页, 点击屏幕继续 (由GameController处理)
/// </summary>
public class PausePanel : EffectWidget
{
}
