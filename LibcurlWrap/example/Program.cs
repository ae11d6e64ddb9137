/*
 * The write callback appends each chunk to a MemoryStream, which is decoded as UTF-8 only after
 * the transfer. The returned libcurl code doubles as the exit code, so 0 means success. Cleanup
 * releases the easy handle before the header list that the handle points to.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LibcurlWrap.Example
{
    /// <summary>
    /// Fetches the URL given on the command line with libcurl, sending a header list, and prints the
    /// headers sent, the body and the result code.
    /// </summary>
    public static class Program
    {
        [DllImport("libcurl")]
        public static extern IntPtr curl_easy_init();
        [DllImport("libcurl")]
        public static extern CURLcode curl_easy_setopt(IntPtr handle, CURLoption option, string value);
        [DllImport("libcurl")]
        public static extern CURLcode curl_easy_setopt(IntPtr handle, CURLoption option, IntPtr value);
        [DllImport("libcurl")]
        public static extern CURLcode curl_easy_setopt(IntPtr handle, CURLoption option, Write_CallBack value);
        [DllImport("libcurl")]
        public static extern CURLcode curl_easy_perform(IntPtr handle);
        [DllImport("libcurl")]
        public static extern void curl_easy_cleanup(IntPtr handle);
        [DllImport("libcurl")]
        public static extern IntPtr curl_slist_append(IntPtr list, string data);
        [DllImport("libcurl")]
        public static extern void curl_slist_free_all(IntPtr list);

        public static int Main(string[] args)
        {
            var body = new MemoryStream();
            // The buffer is not NUL-terminated, so only its first size * nitems bytes are the body.
            Write_CallBack receiver = (buffer, size, nitems, out_str) =>
            {
                byte[] bytes = new byte[size * nitems];
                Marshal.Copy(buffer, bytes, 0, bytes.Length);
                body.Write(bytes, 0, bytes.Length);
                // Returning the full byte count tells libcurl the chunk was taken; a smaller count
                // aborts the transfer with CURLE_WRITE_ERROR.
                return size * nitems;
            };

            IntPtr headers = curl_slist_append(IntPtr.Zero, "Accept: text/html");
            headers = curl_slist_append(headers, "X-Requested-With: LibcurlWrap");
            // Each curl_slist node holds a data string and a next pointer, and the walk stops at
            // the null next of the last node.
            for (IntPtr node = headers; node != IntPtr.Zero; )
            {
                var item = (curl_slist)Marshal.PtrToStructure(node, typeof(curl_slist));
                Console.WriteLine("header: " + item.data);
                node = item.next;
            }

            IntPtr curl = curl_easy_init();
            curl_easy_setopt(curl, CURLoption.CURLOPT_URL, args[0]);
            curl_easy_setopt(curl, CURLoption.CURLOPT_HTTPHEADER, headers);
            // A nonzero value makes libcurl follow redirects.
            curl_easy_setopt(curl, CURLoption.CURLOPT_FOLLOWLOCATION, new IntPtr(1));
            curl_easy_setopt(curl, CURLoption.CURLOPT_WRITEFUNCTION, receiver);
            CURLcode result = curl_easy_perform(curl);
            // libcurl holds only a native pointer to the delegate. The delegate must stay
            // reachable until perform returns, or a callback could reach a collected delegate.
            GC.KeepAlive(receiver);
            curl_easy_cleanup(curl);
            // The list is freed only after the handle that uses it has been cleaned up.
            curl_slist_free_all(headers);

            Console.WriteLine(Encoding.UTF8.GetString(body.ToArray()));
            Console.WriteLine("result: " + result + " (" + (int)result + ")");
            return (int)result;
        }
    }
}
