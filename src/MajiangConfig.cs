/// <summary>
/// 简易麻将模块配置项
/// </summary>
public class MajiangConfig
{

    public MajiangConfig()
    {
    }

    /// <summary>
    /// A static value shared by every user of the module. It starts at 0.
    /// </summary>
    public static int HuCheckIndex = 0;
}
