#!/bin/sh
# Board stand-in: runs COMMAND with the demo board's stand-in (Board/Board.cs) at the other end of
# a pseudo-terminal (socat) that takes the place of the serial port, and with serialline.c preloaded
# so that Mono's SerialPort can open it and its DTR and RTS reach the board.
# The pseudo-terminal is bind-mounted over /dev/ttyS0 in a private mount namespace, so the
# machine's own /dev stays as it is; where there is no /dev/ttyS0, a link /dev/ttyUSB0 stands in.
# Usage: stubs/with-board.sh COMMAND...
set -e
here=$(cd "$(dirname "$0")" && pwd)
tmp=$(mktemp -d)
dotnet build "$here/Board" -nologo -v q -o "$tmp/board" >&2
gcc -shared -fPIC -o "$tmp/serialline.so" "$here/serialline.c" -ldl
export MODEM_LINES="$tmp/modem-lines" BOARD_FLASH="$tmp/board-flash.bin"
: > "$MODEM_LINES"

socat pty,raw,echo=0,link="$tmp/tty" EXEC:"mono $tmp/board/Board.exe" &
board=$!
while [ ! -e "$tmp/tty" ]; do sleep 0.1; done
tty=$(readlink -f "$tmp/tty")

set +e
if [ -e /dev/ttyS0 ]; then
	LD_PRELOAD="$tmp/serialline.so" unshare -m sh -c 'mount --bind "$0" /dev/ttyS0 && exec "$@"' "$tty" "$@"
	code=$?
else
	ln -s "$tty" /dev/ttyUSB0
	LD_PRELOAD="$tmp/serialline.so" "$@"
	code=$?
	rm -f /dev/ttyUSB0
fi
kill $board
wait $board 2>/dev/null
rm -rf "$tmp"
exit $code
