using System;
using System.Linq;

namespace LibcurlWrap
{
    /// <summary>
    /// The hundreds and units give the option number, and the ten-thousands tell the native side
    /// what kind of argument to expect.
    /// </summary>
    public enum CURLoption
    {
        #region String Values (10000)
        /// <summary>
        /// Values in the 10000 range take a pointer argument, such as a string or a data handle,
        /// not a long.
        /// </summary>
        CURLOPT_URL = 10002,
        CURLOPT_PROXY = 10004,
        CURLOPT_USERPWD = 10005,
        CURLOPT_PROXYUSERPWD = 10006,
        CURLOPT_RANGE = 10007,
        CURLOPT_ERRORBUFFER = 10010,
        CURLOPT_POSTFIELDS = 10015,
        CURLOPT_REFERER = 10016,
        CURLOPT_FTPPORT = 10017,
        CURLOPT_USERAGENT = 10018,
        CURLOPT_COOKIE = 10022,
        CURLOPT_HTTPHEADER = 10023,
        CURLOPT_HTTPPOST = 10024,
        CURLOPT_SSLCERT = 10025,
        CURLOPT_SSLCERTPASSWD = 10026,
        /// <summary>
        /// Shares 10026 with CURLOPT_SSLCERTPASSWD, so converting either value back to a name may
        /// give the other.
        /// </summary>
        CURLOPT_SSLKEYPASSWD = 10026,
        CURLOPT_QUOTE = 10028,
        CURLOPT_HEADERDATA = 10029,
        CURLOPT_COOKIEFILE = 10031,
        CURLOPT_CUSTOMREQUEST = 10036,
        CURLOPT_STDERR = 10037,
        CURLOPT_POSTQUOTE = 10039,
        CURLOPT_WRITEINFO = 10040,
        CURLOPT_PROGRESSDATA = 10057,
        CURLOPT_IOCTLDATA = 10131,
        CURLOPT_DEBUGDATA = 10095,
        /// <summary>
        /// Pointer options from outside the string group also appear in this region, because values
        /// are set explicitly and order does not matter.
        /// </summary>
        CURLOPT_READDATA = 10009,
        /// <summary>
        /// Values in the 20000 range take a function pointer, so the delegate passed must stay
        /// referenced for as long as the native side may call it.
        /// </summary>
        CURLOPT_HEADERFUNCTION = 20079,
        CURLOPT_READFUNCTION = 20012,
        CURLOPT_PROGRESSFUNCTION = 20056,
        CURLOPT_WRITEFUNCTION = 20011,
        CURLOPT_IOCTLFUNCTION = 20130,
        CURLOPT_DEBUGFUNCTION = 20094,
        CURLOPT_SSL_CTX_FUNCTION = 20108,
        CURLOPT_COOKIEJAR = 10082,
        CURLOPT_RANDOM_FILE = 10076,
        CURLOPT_EGDSOCKET = 10077,
        CURLOPT_SSL_CIPHER_LIST = 10083,
        CURLOPT_SSLCERTTYPE = 10086,
        CURLOPT_SSLKEY = 10087,
        CURLOPT_SSLKEYTYPE = 10088,
        CURLOPT_SSLENGINE = 10089,
        CURLOPT_PREQUOTE = 10093,
        CURLOPT_CAINFO = 10065,
        CURLOPT_CAPATH = 10097,
        CURLOPT_SHARE = 10100,
        CURLOPT_ENCODING = 10102,
        CURLOPT_PRIVATE = 10103,
        CURLOPT_HTTP200ALIASES = 10104,
        CURLOPT_SSL_CTX_DATA = 10109,
        CURLOPT_NETRC_FILE = 10118,
        CURLOPT_SOURCE_HOST = 10122,
        CURLOPT_SOURCE_USERPWD = 10123,
        CURLOPT_SOURCE_PATH = 10124,
        CURLOPT_SOURCE_PREQUOTE = 10127,
        CURLOPT_SOURCE_POSTQUOTE = 10128,
        CURLOPT_SOURCE_URL = 10132,
        CURLOPT_SOURCE_QUOTE = 10133,
        CURLOPT_FTPACCOUNT = 10134,
        CURLOPT_TELNETOPTIONS = 10070,
        #endregion

        /// <summary>
        /// Sits outside the region but is still a pointer option, 10000 plus 1.
        /// </summary>
        CURLOPT_WRITEDATA = 10001,
        /// <summary>
        /// Values below 10000 take a long, often 0 or 1 as an off or on switch.
        /// </summary>
        CURLOPT_VERBOSE = 41,      /* talk a lot */
        CURLOPT_HEADER = 42,      /* throw the header out too */
        CURLOPT_NOPROGRESS = 43,      /* shut off the progress meter */
        CURLOPT_NOBODY = 44,      /* use HEAD to get http document */
        CURLOPT_FAILONERROR = 45,      /* no output on http error codes >= 400 */
        CURLOPT_UPLOAD = 46,      /* this is an upload */
        CURLOPT_POST = 47,      /* HTTP POST method */
        CURLOPT_FTPLISTONLY = 48,      /* bare names when listing directories */

        CURLOPT_FTPAPPEND = 50,      /* Append instead of overwrite on upload! */

        /* Specify whether to read the user+password from the .netrc or the URL.
         * This must be one of the CURL_NETRC_* enums below. */
        CURLOPT_NETRC = 51,

        CURLOPT_FOLLOWLOCATION = 52,  /* use Location: Luke! */

        CURLOPT_TRANSFERTEXT = 53, /* transfer data in text/ASCII format */
        CURLOPT_PUT = 54,      /* HTTP PUT */

        /* We want the referrer field set automatically when following locations */
        CURLOPT_AUTOREFERER = 58,

        CURLOPT_PROXYPORT = 59,   /* Port of the proxy, can be set in the proxy
                             string as well with 'port:' */

        CURLOPT_POSTFIELDSIZE = 60, /* size of the POST input data, if strlen()
                               is not good to use */

        /* tunnel non-http operations through an HTTP proxy */
        CURLOPT_HTTPPROXYTUNNEL = 61,

        /// <summary>
        /// Despite being placed among the long options, this one takes a pointer argument.
        /// </summary>
        CURLOPT_INTERFACE = 10062,   /* Set the interface string to use as outgoing
                             network interface */

        /* Set the krb4/5 security level, this also enables krb4/5 awareness.  This
         * is a string, 'clear', 'safe', 'confidential' or 'private'.  If the string
         * is set but doesn't match one of these, 'private' will be used.  */
        CURLOPT_KRB4LEVEL = 10063,

        /* set if we should verify the peer in ssl handshake, set 1 to verify. */
        CURLOPT_SSL_VERIFYPEER = 64,

        /* Maximum number of http redirects to follow */
        CURLOPT_MAXREDIRS = 68,

        /* Pass a long set to 1 to get the date of the requested document (if
           possible)! Pass a zero to shut it off. */
        CURLOPT_FILETIME = 69,

        /* Max amount of cached alive connections */
        CURLOPT_MAXCONNECTS = 71,

        CURLOPT_CLOSEPOLICY = 72,

        /* Set to explicitly use a new connection for the upcoming transfer.
           Do not use this unless you're absolutely sure of this, as it makes the
           operation slower and is less friendly for the network. */
        CURLOPT_FRESH_CONNECT = 74,

        /* Set to explicitly forbid the upcoming transfer's connection to be re-used
           when done. Do not use this unless you're absolutely sure of this, as it
           makes the operation slower and is less friendly for the network. */
        CURLOPT_FORBID_REUSE = 75,

        /* Time-out connect operations after this amount of seconds, if connects are
           OK within this time, then fine... This only aborts the connect phase. */
        CURLOPT_CONNECTTIMEOUT = 78,

        /* Set this to force the HTTP request to get back to GET. Only really usable
           if POST, PUT or a custom request have been used first.
        */
        CURLOPT_HTTPGET = 80,


        /* Set if we should verify the Common name from the peer certificate in ssl
         * handshake, set 1 to check existence, 2 to ensure that it matches the
         * provided hostname. */
        CURLOPT_SSL_VERIFYHOST = 81,

        /*
         * Name of proxy authentication
         */
        CURLOPT_PROXYAUTH = 111,

        /* A value of X seconds to Souce-Quench this transfer if its speed drops below
           the "low speed limit" for this long. Pass a zero to shut off this feature.
           */
        CURLOPT_LOW_SPEED_TIME = 20,
        /// <summary>
        /// Used together with CURLOPT_LOW_SPEED_TIME; the transfer is aborted only after staying
        /// below this limit for that many seconds.
        /// </summary>
        CURLOPT_LOW_SPEED_LIMIT = 19,

        /* HTTP version to use */
        CURLOPT_HTTP_VERSION = 84,

        /// <summary>
        /// Values in the 30000 range take a 64-bit offset, so the argument must be passed as a long
        /// of 8 bytes, not an int.
        /// </summary>
        CURLOPT_POSTFIELDSIZE_LARGE = 30120,

        /* FTP SSL level 119 */
        CURLOPT_FTP_SSL = 119,

        /* Use EPRT? 106 */
        CURLOPT_FTP_USE_EPRT = 106,

        /* Use EPSV? */
        CURLOPT_FTP_USE_EPSV = 85,

        /* Set the timeout for the whole transfer */
        CURLOPT_TIMEOUT = 13,

        /// <summary>
        /// Takes a long even though it concerns an engine that is otherwise named by string.
        /// </summary>
        CURLOPT_SSLENGINE_DEFAULT = 90,

        /* Size of the input file to upload */
        CURLOPT_INFILESIZE = 14,

        /* Enable authentication methods: Basic (1), Digest (2), GSS Negotiate (4),
           and NTLM (8) bits. Use NO spaces, comma, or any other delimiters! */
        CURLOPT_HTTPAUTH = 107,

        /* cURL may run into an issue with IPv4 with IPv6 addresses.  CURL_IPRESOLVE_V4
         * forces cURL to resolve to IPv4 only.
         */
        CURLOPT_IPRESOLVE = 113,

        /// <summary>
        /// The port number, such as 8080, is passed as a long, not inside a string.
        /// </summary>
        CURLOPT_PORT = 3,
        CURLOPT_TIMECONDITION = 33,
        CURLOPT_TIMEVALUE = 34,
        CURLOPT_CRLF = 27,
        CURLOPT_RESUME_FROM = 21,
        CURLOPT_SSLVERSION = 32,
        CURLOPT_DNS_USE_GLOBAL_CACHE = 91,
        CURLOPT_DNS_CACHE_TIMEOUT = 92,
        CURLOPT_COOKIESESSION = 96,
        CURLOPT_BUFFERSIZE = 98,
        CURLOPT_NOSIGNAL = 99,
        CURLOPT_PROXYTYPE = 101,
        CURLOPT_UNRESTRICTED_AUTH = 105,
        CURLOPT_FTP_CREATE_MISSING_DIRS = 110,
        CURLOPT_FTP_RESPONSE_TIMEOUT = 112,
        CURLOPT_MAXFILESIZE = 114,
        CURLOPT_TCP_NODELAY = 121,
        CURLOPT_SOURCE_PORT = 125,
        CURLOPT_PASV_HOST = 126,
        CURLOPT_FTPSSLAUTH = 129,
        /// <summary>
        /// Marks the end of the list of long options and is not a real option to set.
        /// </summary>
        CURLOPT_LASTENTRY = 135,
        /// <summary>
        /// 30000 plus 115 gives the 64-bit form of CURLOPT_INFILESIZE, which is 14.
        /// </summary>
        CURLOPT_INFILESIZE_LARGE = 30115,
        CURLOPT_RESUME_FROM_LARGE = 30116,
        CURLOPT_MAXFILESIZE_LARGE = 30117,
    }
}
