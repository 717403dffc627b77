namespace Snail
{
    /// <summary>
    /// 表示用于处理已接受到数据的方法。
    /// </summary>
    /// <param name="sender">在其中定义此处理程序的类的实例。</param>
    /// <param name="e">事件数据。</param>
    public delegate void DataReceivedHandler(object sender, BasisDataReceived e);
}
