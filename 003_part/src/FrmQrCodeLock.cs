/*
 * Builds a pipe-delimited card data string from the form's fields, sends it to a QR code server
 * whose URL comes from the app settings, and prints what the server returns. Load pre-fills each
 * field with a one-letter prefix and a trailing pipe. The Generate click joins the fields in a
 * fixed order, shows the result, requests it by GET, cuts the value out of the reply text, and
 * hands it with the title text to the shared printer.
 */
using System;
using System.Text;
using System.Windows.Forms;
using PMSAPI.Print;
using System.Net;
using System.IO;

namespace TrafficConsole
{
    public partial class FrmQrCodeLock : Form
    {
        PMSAPI.Print.WindowsPrinter printer = new PMSAPI.Print.WindowsPrinter();
        public FrmQrCodeLock()
        {
            InitializeComponent();
        }

        private void FrmQrCodeLock_Load(object sender, EventArgs e)
        {
            txtCardNo.Text = "C01|";
            txtAuthorizationCode.Text = "M65500|";
            txtCreateTime.Text = "S" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|";
            txtStartTime.Text = "I" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|";
            txtEndTime.Text = "O2015-4-30 12:00:00|";
            txtCutTime.Text = "J2015-4-30 12:00:00|";
            txtBatchNumber.Text = "Y01|";
            txtFlag.Text = "X01|";
            txtBuildingNo.Text = "B01|";
            txtFloorID.Text = "F03|";
            txtRoomNo.Text = "R318|";
            txtPassword1.Text = "N02109888|";
            txtPassword2.Text = "D02109899|";
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            string cardData = string.Empty;
            // Joins the fields in the order of the sample format (C, M, S, I, O, J, Y, X, B, F, R,
            // N, D). No separator is added here, so each field must carry its own prefix letter
            // and pipe.
            cardData += txtCardNo.Text.Trim() + txtAuthorizationCode.Text.Trim() + txtCreateTime.Text.Trim() + txtStartTime.Text.Trim()
                + txtEndTime.Text.Trim() + txtCutTime.Text.Trim() + txtBatchNumber.Text.Trim() + txtFlag.Text.Trim() + txtBuildingNo.Text.Trim()
                + txtFloorID.Text.Trim() + txtRoomNo.Text.Trim() + txtPassword1.Text.Trim() + txtPassword2.Text.Trim();
            txtCardData.Text = cardData;

            string url = System.Configuration.ConfigurationManager.AppSettings["QrCodeServerUrl"];
            // Escaping keeps the pipes, spaces and colons inside the single cardData query
            // parameter.
            string requestUrl = url + "?cardType=0&cardData=" + Uri.EscapeDataString(cardData);
            //创建一个WebRequest对象
            WebRequest webRequest = WebRequest.Create(requestUrl);

            webRequest.Method = "GET";
            //新建一个WebResponse对象
            WebResponse webResponse = webRequest.GetResponse();
            //获取从服务器端发回的数据流
            Stream responseStream = webResponse.GetResponseStream();
            //创建一个Encoding对象
            Encoding encode = Encoding.GetEncoding("gb2312");


            //新建一个表示流读取的StreamReader对象
            StreamReader streamReader = new StreamReader(responseStream, encode);

            //获取返回的字符串
            string result = streamReader.ReadToEnd();
            webResponse.Close();
            // The 8 skips the five letters of value plus the three characters ":" that follow it.
            // With a reply of {"value":"ABC"}, start is 10, last is 13 and data is ABC.
            int start = result.IndexOf("value") + 8;
            int last = result.LastIndexOf("\"}");
            string data = result.Substring(start, last - start);

            // Passes 0, matching cardType=0 in the request, together with the trimmed title and
            // the extracted value.
            printer.PrintQrLock(0, txtTitle.Text.Trim(), data);
        }
    }
}
