/*
 * On first load, reads an encrypted "qry" query-string value, decrypts it with the Federal key,
 * picks fields out of its "&"-separated name=value pairs, reorders them into a "|"-separated reply
 * with fixed flags and a timestamped reference, then re-encrypts that reply and writes it as the
 * whole response body. The AES key comes from the XML file named by the PGDetailsFilePath app
 * setting and is set on the BankRequest before any encode or decode call. Any exception is logged
 * and yields an empty body.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using FT.PG.SendRequest;
using FT.GenericBL;
using System.Xml;

public class PaymentGateway_TestFederal : FT.BasePageUI
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string responseParams = string.Empty;
            try
            {
                string requestParams = string.Empty;               
                BankRequest bankRequest = new BankRequest();
                string pgXmlFilePath = Convert.ToString(ConfigurationManager.AppSettings["PGDetailsFilePath"]);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(pgXmlFilePath);
                // Only the first AESKey element is read; if the file has none, the indexer gives
                // null and reading InnerText throws, so control goes to the catch.
                XmlElement elem = (XmlElement)xmlDoc.GetElementsByTagName("AESKey")[0];
                string aesKey = elem.InnerText.ToString();
                byte[] byeAESEncDecKey = System.Text.Encoding.ASCII.GetBytes(aesKey);
                bankRequest.AESEncDecKey = byeAESEncDecKey;
                bankRequest.AESInitVector = new byte[16];
                // Without "qry", requestParams stays empty, parsing is skipped and an empty body
                // is written.
                if (Request.QueryString["qry"] != null)
                {
                    // for Federal
                    requestParams = Request.QueryString["qry"].ToString();
                    requestParams = bankRequest.AESEncodeDecode(bankRequest.DecodeToBase64(requestParams), 'D', FT.GenericBL.PGConfigManager.PG_FED_ENCRYPTION_KEY);
                }

                if (requestParams.Length > 0)
                {
                    // Fields are taken by position, not by name: "a=1&b=2&c=3&d=4&e=5&f=6" becomes
                    // "2|1|5|4|3|6|Y|1|FTFED@" plus the timestamp. Fewer than six pairs, or a pair
                    // without "=", throws and ends in the catch; a value holding "=" is cut at
                    // that sign.
                    string[] arr = new string[2];
                    char[] ch = { '&' };
                    string[] arr2 = requestParams.Split(ch);
                    string strTrnRefNo = arr2[1].ToString();
                    char[] ch2 = { '=' };
                    arr = strTrnRefNo.Split(ch2);
                    responseParams = arr[1].ToString();

                    // Parameter 1 (Transaction_No)
                    string strCustRefNo = arr2[0].ToString();
                    char[] ch3 = { '=' };
                    arr = strCustRefNo.Split(ch3);
                    responseParams = responseParams + "|" + arr[1].ToString();

                     // Parameter 5 (Error Status)
                    string strErrorDesc = arr2[4].ToString();
                    char[] ch7 = { '=' };
                    arr = strErrorDesc.Split(ch7);
                    responseParams = responseParams + "|" + arr[1].ToString();

                    // Parameter 4 (Status check)
                    string strAuthStatus = arr2[3].ToString();
                    char[] ch6 = { '=' };
                    arr = strAuthStatus.Split(ch6);
                    responseParams = responseParams + "|" + arr[1].ToString();

                    // Parameter 3 (Transaction Amount)
                    string strTrnAmt = arr2[2].ToString();
                    char[] ch4 = { '=' };
                    arr = strTrnAmt.Split(ch4);
                    responseParams = responseParams + "|" + arr[1].ToString();

                    // Parameter 6 (PG_Type)
                    string strPGType = arr2[5].ToString();
                    char[] ch5 = { '=' };
                    arr = strPGType.Split(ch5);
                    responseParams = responseParams + "|" + arr[1].ToString();

                    // Parameter 7 Currently Hard Coded for Pune, 8 Test PG flag enabled for Simulator
                    responseParams = responseParams + "|" + "Y" + "|" + "1";

                    // The timestamp uses local server time to the second, so two replies in the
                    // same second get the same reference.
                    responseParams = responseParams + "|" + "FTFED@" + System.DateTime.Now.ToString("yyyyMMddHHmmss");

                    // for Federal
                    responseParams = bankRequest.EncodeToBase64(bankRequest.AESEncodeDecode(responseParams, 'E', FT.GenericBL.PGConfigManager.PG_FED_ENCRYPTION_KEY));
                    
                }
            }
            catch (Exception ex)
            {
                FT.LogWriter.WriteLog("TestFederal.aspx", "Page_Load", ex.Message, "PG");
                // Clearing here means a failure after the reply was partly built writes nothing
                // instead of an unencrypted fragment.
                responseParams = string.Empty;
            }
            // Runs only when the request is not a postback; postbacks write nothing here.
            Response.Write(responseParams);
        }
    }
}
