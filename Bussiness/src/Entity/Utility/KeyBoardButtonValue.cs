namespace Bussiness.Entity.Utility
{
    /// <summary>
    /// 键盘按键值
    /// </summary>
    public enum KeyBoardButtonValue
    {
        ENTER = 13
    }
}
