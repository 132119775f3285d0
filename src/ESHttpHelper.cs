/*
 * Sends outbound calls in two ways: Call issues one HTTP request and returns the response body as
 * UTF-8 text, while InvokeWebService downloads a service's WSDL, builds and compiles a proxy class
 * in memory, and invokes a named method on it through reflection. Both set a certificate callback
 * on the process-wide ServicePointManager before contacting the server, so the callback set last
 * applies to every connection in the process. Each callback is created once and cached in a static
 * field, and each accepts a certificate only when there are no SSL policy errors.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Security;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Description;
using Microsoft.CSharp;


/// <summary>
/// HTTP转发调用器
/// </summary>
public static partial class ESHttpHelper
{
    private const string HTTP_REQUEST_METHOD_POST = "POST";
    private const string HTTP_REQUEST_METHOD_GET = "GET";
    private const string HTTP_REQUEST_HEADER_ACCEPT = "application/json";
    private const string HTTP_REQUEST_HEADER_CONTENT_TYPE_POST = "application/json;charset=UTF-8";
    private const string HTTP_REQUEST_HEADER_CONTENT_TYPE = "application/x-www-form-urlencoded";
    private const string HTTP_REQUEST_HEADER_CONNECTION = "connection";
    private const string HTTP_REQUEST_HEADER_EXPECT_100 = "expect";
    private const string HTTP_REQUEST_HEADER_CONTENT_TYPE_WSDL = "Content-Type";
    private const string HTTP_REQUEST_HEADER_ACCEPT_WSDL = "text/xml;charset=UTF-8";
    private const string HTTP_ASSEMBLY_DLL_SYSTEM = "System.dll";
    private const string HTTP_ASSEMBLY_DLL_XML = "System.Xml.dll";
    private const string HTTP_ASSEMBLY_DLL_WSDL = "System.Web.Services.dll";
    private const string HTTP_EXCEPTION_WS_NO_FUNC = "Webservice接口中不存在该方法";

    /// <summary>
    /// Created on first use and then reused, so repeated calls assign the same delegate instance to
    /// ServicePointManager.
    /// </summary>
    private static RemoteCertificateValidationCallback certificateValidationCallback;
    private static RemoteCertificateValidationCallback wsdlCertificateValidationCallback;

    /// <summary>
    /// 调用外部接口函数
    /// </summary>
    /// <param name="url">接口地址</param>
    /// <param name="queryParam">接在url后面的查询字符串。格式如:key1=value1&key2=value2 </param>
    /// <param name="body">非Get方法时，写入请求体的内容，内容格式要符合url中接口格式要求</param>
    /// <param name="headers">对象参数列表，可为null</param>
    /// <param name="type">POST,GET,PUT其中之一，不区分大小写，默认pOST</param>
    /// <param name="keepAlive">默认为true，设置为true时表示保存连接</param>
    /// <returns></returns>
    public static string Call(string url, string queryParam, string body, Dictionary<string, string> headers, string type = "post", bool keepAlive = true)
    {
        Encoding encoding;
        byte[] data;
        HttpWebRequest httpWebRequest = null;
        HttpWebResponse httpWebResponse = null;
        String responseValue = "";
        try
        {
            if (!string.IsNullOrEmpty(queryParam))
            {
                url = url + (url.Contains("?") ? "&" : "?") + queryParam;
            }

            if (certificateValidationCallback == null)
            {
                certificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            }
            // These ServicePointManager settings are static, so they affect every request in the
            // process and not just this one; DefaultConnectionLimit applies to service points
            // created after it is set.
            ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallback;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServicePointManager.DefaultConnectionLimit = 512;

            encoding = Encoding.UTF8;
            httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            httpWebRequest.Accept = HTTP_REQUEST_HEADER_ACCEPT;
            // type is upper-cased, so "post" becomes "POST"; the same uppercase value then picks
            // the content type and decides whether a body is sent.
            httpWebRequest.Method = type.ToUpper();

            if (type.ToUpper().Equals(HTTP_REQUEST_METHOD_POST))
            {
                httpWebRequest.ContentType = HTTP_REQUEST_HEADER_CONTENT_TYPE_POST;
            }
            else
            {
                httpWebRequest.ContentType = HTTP_REQUEST_HEADER_CONTENT_TYPE;
            }
            // Timeout is in milliseconds, so 600000 is ten minutes.
            httpWebRequest.Timeout = 600000;
            httpWebRequest.KeepAlive = keepAlive;

            // Headers are applied after ContentType was chosen, so the "connection" and "expect"
            // keys overwrite that content type with their values; all other keys are added to the
            // header collection as given.
            if (headers != null && headers.Count > 0)
            {
                foreach (String strKey in headers.Keys)
                {
                    if (strKey.ToLower().Equals(HTTP_REQUEST_HEADER_CONNECTION))
                    {
                        httpWebRequest.ContentType = headers[strKey];
                        continue;
                    }
                    if (strKey.ToLower().Equals(HTTP_REQUEST_HEADER_EXPECT_100))
                    {
                        httpWebRequest.ContentType = headers[strKey];
                        continue;
                    }
                    httpWebRequest.Headers.Add(strKey, headers[strKey]);
                }
            }

            // Every method other than GET writes the body, so body must be non-null there because
            // GetBytes throws on null; ContentLength has to be set before the request stream is
            // obtained.
            if (!type.ToUpper().Equals(HTTP_REQUEST_METHOD_GET))
            {
                data = encoding.GetBytes(body);
                httpWebRequest.ContentLength = data.Length;
                Stream reqStream = httpWebRequest.GetRequestStream();
                reqStream.Write(data, 0, data.Length);
            }
            // GetResponse throws a WebException for error status codes, so only a successful
            // response body reaches the return.
            httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8))
            {
                responseValue = reader.ReadToEnd();
            }
            return responseValue;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // Cleanup runs on success and on failure; any exception from closing or aborting is
            // swallowed so it cannot replace the result or the exception already in flight.
            try
            {
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                    httpWebResponse = null;
                }

                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                    httpWebRequest = null;
                }
            } 
            catch { }
        }
    }

    /**
     *  调用Webservice接口函数
     * @param url           调用接口地址
     * @param classname     类名 类名可以为空“”
     * @param methodname    函数名
     * @param args          调用参数.参数在args数组中排列顺搐
     * @param stepMsg       用于保存异常消息。在调用此方法是，要监听异常消息，保存到stepMsg。
     * @return
     */
    public static object InvokeWebService(string url, string methodname, object[] args, ref string stepMsg)
    {
        // Passes an empty class name, which makes the full overload derive the class name from the
        // URL.
        return InvokeWebService(url, "", methodname, args, ref stepMsg);
    }

    public static object InvokeWebService(string url, string classname, string methodname, object[] args, ref string stepMsg)
    {
        // stepMsg is reset here and extended with a marker before each stage, so if an exception
        // escapes, the caller's variable shows the last stage reached.
        stepMsg = "start invoke";
        string wsNamespace = "DynamicWebService";
        if (String.IsNullOrEmpty(classname))
        {
            classname = GetWsClassName(url);
        }

        try
        {
            stepMsg += ",set certificate";
            if (wsdlCertificateValidationCallback == null)
            {
                wsdlCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateWsdlServerCertificate);
            }
            ServicePointManager.ServerCertificateValidationCallback = wsdlCertificateValidationCallback;

            //使用WebClient下载WSDL文档
            stepMsg += ",dl wsdl";
            WebClient webClient = new WebClient();
            stepMsg += ",add header";
            webClient.Headers.Add(HTTP_REQUEST_HEADER_CONTENT_TYPE_WSDL, HTTP_REQUEST_HEADER_ACCEPT_WSDL);
            stepMsg += ",open wsdl";
            // "?wsdl" is appended directly to url to fetch the service description.
            Stream stream = webClient.OpenRead(url + "?wsdl");

            //读取WSDL文档内容.
            stepMsg += ",read wsdl";
            ServiceDescription serviceDescription = ServiceDescription.Read(stream);

            //声明ServiceDescriptionImporter调用对象.
            stepMsg += ",get ServiceDescriptionImporter";
            ServiceDescriptionImporter serviceDescriptionImporter = new ServiceDescriptionImporter();
            stepMsg += ",add ServiceDescription";
            serviceDescriptionImporter.AddServiceDescription(serviceDescription, "", "");

            // 创建代码命名空间CodeNamespace
            stepMsg += ",create code";
            CodeNamespace codeNamespace = new CodeNamespace(wsNamespace);

            //CodeDom解析器
            CodeCompileUnit codeCompileUnit = new CodeCompileUnit();
            codeCompileUnit.Namespaces.Add(codeNamespace);

            //创建CodeDom
            stepMsg += ",get complier";
            ServiceDescriptionImportWarnings importWarnings = serviceDescriptionImporter.Import(codeNamespace, codeCompileUnit);
            CSharpCodeProvider csc = new CSharpCodeProvider();
            ICodeCompiler icc = csc.CreateCompiler();

            //设置编译系统参数
            CompilerParameters cplist = new CompilerParameters();
            cplist.GenerateExecutable = false;
            // The proxy assembly is built in memory only, and every call compiles a fresh
            // assembly.
            cplist.GenerateInMemory = true;

            //必须的引用
            stepMsg += ",add Assembly";
            cplist.ReferencedAssemblies.Add(HTTP_ASSEMBLY_DLL_SYSTEM);
            cplist.ReferencedAssemblies.Add(HTTP_ASSEMBLY_DLL_XML);
            cplist.ReferencedAssemblies.Add(HTTP_ASSEMBLY_DLL_WSDL);
            cplist.ReferencedAssemblies.Add("System.Data.dll");

            //编译WSDL代码
            stepMsg += ", compile code";
            CompilerResults results = icc.CompileAssemblyFromDom(cplist, codeCompileUnit);
            // All compiler errors are joined one per line into a single exception message.
            if (results.Errors.HasErrors)
            {
                StringBuilder exceptionMsg = new StringBuilder();
                foreach (CompilerError error in results.Errors)
                {
                    exceptionMsg.Append(error.ToString());
                    exceptionMsg.Append(Environment.NewLine);
                }
                throw new Exception(exceptionMsg.ToString());
            }

            //编译代码
            stepMsg += ", create class unit";
            Assembly assembly = results.CompiledAssembly;
            // 通过反射，动态调用WebService
            Type type = assembly.GetType(wsNamespace + "." + classname, true, true);
            object obj = Activator.CreateInstance(type);//内存中创建实例
            // GetMethod matches the public method name case-sensitively; a null result means the
            // proxy has no such method and is reported with the fixed message.
            var methodInfo = type.GetMethod(methodname);
            // 通过动态生成WebService代理类
            if (methodInfo == null)
            {
                throw new Exception(HTTP_EXCEPTION_WS_NO_FUNC);
            }

            //获取调用方法
            //返回调用结果
            stepMsg += ",invoke method";
            // args must match the proxy method's parameters in count, order and type; the remote
            // call happens inside this Invoke.
            object result = methodInfo.Invoke(obj, args);
            stepMsg += ",invoke ok.";
            return result;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// 此段程序所有类名，均假设按新版UAP手写ws接口规范命名，运行前必须保证在手写接口服务器上运行
    /// 编译手写ws接口时IssueDispatcherPortService.cs，请手工改动生成命名空间和类名与文件名相同，否则报错
    /// 新版类名命名规则是 ： 文件名 + PortService
    /// 为了简化编译，直接将 = public class IssueDispatcherPortService_生成.cs" ws接口中的 命名空间（namespace） 和类名（class name）改与文件名相同，去掉 _生成 三个中文字
    /// 类似  public class IssueDispatcherPortService_生成.cs 与 public class IssueDispatcherPortService 相对应
    /// 并且注意 :
    /// 某些手写接口命名特殊 如 golf业务 EquipGpsHandImportPortService_生成.cs
    /// </summary>
    /// <param name="wsUrl"></param>
    /// <returns></returns>
    private static string GetWsClassName(string wsUrl)
    {
        String[] parts = wsUrl.Split('/');
        String[] pps = parts[parts.Length - 1].Split('.');
        return pps[0];
    }

    /// <summary>
    /// 验证服务器证书回调
    /// </summary>
    /// <param name="sender">目标</param>
    /// <param name="certificate">证书</param>
    /// <param name="chain">证书链</param>
    /// <param name="sslPolicyErrors">错误警告</param>
    /// <returns>bool</returns>
    private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        // Accepts the certificate only when validation reported no SSL policy errors, so an
        // untrusted, mismatched or incomplete chain fails the request.
        return sslPolicyErrors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Applies the same rule as ValidateServerCertificate, for WSDL downloads and web service
    /// calls.
    /// </summary>
    private static bool ValidateWsdlServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        return sslPolicyErrors == SslPolicyErrors.None;
    }
}
