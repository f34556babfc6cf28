#!/usr/bin/env python3
"""Stand-in for the radio on its serial cable, for the program's Read and Write.

Usage: radio.py LINK [IMAGE]. It opens a pseudo-terminal and links its slave to LINK (for
instance /dev/ttyUSB0, a name that Mono lists as a serial port), holds a 512-byte memory (0xFF,
or the 512-byte file IMAGE) and answers the programming frames from it until it is stopped:
  0x02 "PROGRAM"                     -> 0x06
  'R' addr_hi addr_lo n              -> 'W' addr_hi addr_lo n, then n bytes of memory
  'W' addr_hi addr_lo n + n bytes    -> stored, then 0x06
Bytes that start no frame are dropped. The link is removed when it ends. The program needs the
ptyline.so shim (ptyline.c) preloaded to open the pty as a serial port.
"""
import os
import pty
import signal
import sys
import tty

ECHO = b"\x02PROGRAM"


def answer(buffer, memory):
    """Takes the whole frames off the front of buffer and returns the reply to them."""
    reply = b""
    while buffer:
        if buffer[0] == ECHO[0]:
            if len(buffer) < len(ECHO):
                break
            if buffer[:len(ECHO)] == ECHO:
                reply += b"\x06"
                del buffer[:len(ECHO)]
                continue
        elif buffer[0] in b"RW":
            if len(buffer) < 4:
                break
            address, count = buffer[1] << 8 | buffer[2], buffer[3]
            if buffer[0] == ord("R"):
                reply += b"W" + bytes(buffer[1:4]) + bytes(memory[address:address + count])
                del buffer[:4]
                continue
            if len(buffer) < 4 + count:
                break
            memory[address:address + count] = buffer[4:4 + count]
            reply += b"\x06"
            del buffer[:4 + count]
            continue
        del buffer[0]
    return reply


def main():
    link = sys.argv[1]
    memory = bytearray(b"\xff" * 512)
    if len(sys.argv) > 2:
        with open(sys.argv[2], "rb") as image:
            data = image.read()
        if len(data) != len(memory):
            sys.exit("the image must hold 512 bytes")
        memory[:] = data
    master, slave = pty.openpty()
    # The slave stays open here too: the program closes and reopens the port around every transfer.
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("radio on", link, flush=True)
    buffer = bytearray()
    try:
        while True:
            buffer += os.read(master, 1024)
            reply = answer(buffer, memory)
            if reply:
                os.write(master, reply)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
