// 替身（stand-in）：二维码门锁服务 /Handler/QrCodeServerHandler.ashx。
// GET ?cardType=<n>&cardData=<text> 回答 {"value":"<PNG 的十六进制文本>"}，PNG 是 cardData 的二维码，由 QRCoder 生成。
// 用法：mono QrCodeServer.exe [前缀，默认 http://127.0.0.1:9088/]
using System;
using System.Net;
using System.Text;
using QRCoder;

namespace QrCodeServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:9088/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("QrCodeServer listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string cardData = context.Request.QueryString["cardData"];
                byte[] body;
                if (string.IsNullOrEmpty(cardData))
                {
                    context.Response.StatusCode = 400;
                    body = Encoding.ASCII.GetBytes("{\"error\":\"cardData is empty\"}");
                }
                else
                {
                    byte[] png = new PngByteQRCode(new QRCodeGenerator().CreateQrCode(cardData, QRCodeGenerator.ECCLevel.M)).GetGraphic(3);
                    body = Encoding.ASCII.GetBytes("{\"value\":\"" + BitConverter.ToString(png).Replace("-", "") + "\"}");
                }
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
