/*
 * Managed layout of one node in a native linked list of strings.
 */
using System;

namespace LibcurlWrap
{
    public struct curl_slist
    {
        public string data;
        /// <summary>
        /// Address of the next node; IntPtr.Zero ends the list.
        /// </summary>
        public IntPtr next;
    }
}
