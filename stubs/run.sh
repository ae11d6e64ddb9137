#!/bin/bash
# Runs a command with the stand-ins that DsReminder needs on this machine: it builds libuser32.so
# (for user32.dll), mono-webkit.dll (the browser engine), the reminder page server and the DorviVik
# stand-in bin/Evvalio.exe into stubs/build, installs the latter as an installer would (registry
# value installdir), and runs the command under xvfb-run with them on the search paths.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=$here/build
mkdir -p "$out/DorviVik/bin"
gcc -shared -fPIC -o "$out/libuser32.so" "$here/user32.c"
mcs -nologo -nowarn:67 -t:library -out:"$out/mono-webkit.dll" -r:Mono.WebBrowser -r:System.Windows.Forms "$here/MonoWebKit.cs"
mcs -nologo -out:"$out/ReminderServer.exe" "$here/ReminderServer.cs"
mcs -nologo -out:"$out/DorviVik/bin/Evvalio.exe" "$here/Evvalio.cs"
mono "$out/DorviVik/bin/Evvalio.exe" /install
export LD_LIBRARY_PATH="$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_PATH="$out" MONO_BROWSER_ENGINE=webkit
exec xvfb-run -a -s "-screen 0 1024x768x24" "$@"
