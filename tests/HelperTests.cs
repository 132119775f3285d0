/*
 * Tests three helpers that need no running agent: Pubfunc's name check, Pubfunc's percentage
 * parsing, and ESHttpHelper.Call. Call is tested against a local HttpListener that echoes the
 * request body followed by the query string.
 */
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Xunit;

public class HelperTests
{
    [Fact]
    public void NamesMustStartWithALetter()
    {
        Assert.True(Pubfunc.IsValidName("order_no.1"));
        Assert.False(Pubfunc.IsValidName("1order"));
    }

    [Fact]
    public void PercentagesBecomeFractions()
    {
        Assert.Equal(0.5m, Pubfunc.PercentageToDecimal("50%"));
        Assert.Equal(0.125m, Pubfunc.PercentageToDecimal("12.5%"));
        // A bare "%" is expected to give 1, not an error.
        Assert.Equal(1m, Pubfunc.PercentageToDecimal("%"));
    }

    [Fact]
    public void HttpCallsReadTheAnswerWithoutEnablingSsl3()
    {
        HttpListener listener = new HttpListener();
        // Port 8089 keeps this listener apart from the open-interface URL used by DeliveryTests.
        listener.Prefixes.Add("http://127.0.0.1:8089/");
        listener.Start();
        try
        {
            Task answer = listener.GetContextAsync().ContinueWith(t =>
            {
                using (StreamWriter sw = new StreamWriter(t.Result.Response.OutputStream))
                {
                    // The answer is the request body followed by Url.Query, so "{}?a=1" shows that
                    // Call sent "{}" as the body and "a=1" as the query.
                    sw.Write(new StreamReader(t.Result.Request.InputStream).ReadToEnd() + t.Result.Request.Url.Query);
                }
            });
            Assert.Equal("{}?a=1", ESHttpHelper.Call("http://127.0.0.1:8089/x", "a=1", "{}", null));
            Assert.True(answer.Wait(10000));
            // Masking with Ssl3 gives 0 only if Call left that flag cleared in SecurityProtocol.
            Assert.Equal((SecurityProtocolType)0, ServicePointManager.SecurityProtocol & SecurityProtocolType.Ssl3);
        }
        finally
        {
            listener.Close();
        }
    }
}
