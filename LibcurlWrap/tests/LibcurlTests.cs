/*
 * Runs the libcurl example against a local PageServer and calls its P/Invoke declarations
 * directly. The tests check the result codes for success, a refused connection and a callback that
 * takes no bytes.
 */
using System;
using System.IO;
using LibcurlWrap;
using LibcurlWrap.Example;
using Xunit;

public class LibcurlTests
{
    [Fact]
    public void ExampleFetchesTheBodyAndSendsTheHeaderList()
    {
        // The body's NUL byte is data: the callback's buffer holds size * nitems bytes, not a C string.
        using (var server = new PageServer("<p>parts today</p>\0<p>and more</p>"))
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured here and restored in finally, even if Main throws.
            Console.SetOut(output);
            int result;
            try { result = Program.Main(new[] { server.Prefix + "page" }); }
            finally { Console.SetOut(console); }
            Assert.Equal((int)CURLcode.CURLE_OK, result);
            Assert.Equal("LibcurlWrap", server.LastRequest.Headers["X-Requested-With"]);
            // Main's output, with \n line ends, shows both headers in order and the body with its
            // NUL byte intact.
            Assert.Contains("header: Accept: text/html\nheader: X-Requested-With: LibcurlWrap\n<p>parts today</p>\0<p>and more</p>\n", output.ToString());
        }
    }

    [Fact]
    public void RefusedConnectionGivesCouldntConnect()
    {
        // FreePort returns a port nothing listens on, so the connection is refused.
        Assert.Equal((int)CURLcode.CURLE_COULDNT_CONNECT, Program.Main(new[] { "http://127.0.0.1:" + PageServer.FreePort() + "/" }));
    }

    [Fact]
    public void CallbackTakingLessThanItWasGivenGivesWriteError()
    {
        using (var server = new PageServer("<p>parts today</p>"))
        {
            Write_CallBack refuse = (buffer, size, nitems, out_str) => 0;
            IntPtr curl = Program.curl_easy_init();
            Program.curl_easy_setopt(curl, CURLoption.CURLOPT_URL, server.Prefix);
            Program.curl_easy_setopt(curl, CURLoption.CURLOPT_WRITEFUNCTION, refuse);
            Assert.Equal(CURLcode.CURLE_WRITE_ERROR, Program.curl_easy_perform(curl));
            // Keeps the callback delegate reachable until the transfer has finished.
            GC.KeepAlive(refuse);
            Program.curl_easy_cleanup(curl);
        }
    }
}
