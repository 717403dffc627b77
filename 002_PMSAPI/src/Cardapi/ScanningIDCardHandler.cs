using PMSAPI.Pos;


namespace PMSAPI.Cardapi
{
    /// <summary>
    /// 身份证识别回调
    /// </summary>
    /// <param name="sender">发送的对象</param>
    /// <param name="json">返回信息</param>
    /// <param name="info">解析后的信息</param>
    public delegate void ScanningIDCardHandler(object sender, string json, object info);
}
