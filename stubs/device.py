#!/usr/bin/env python3
"""Stand-in for the strobe and photodiode device, not part of VelviRix.

It opens a pseudo-terminal, links it under a serial name that Mono's port scan lists
(/dev/ttyUSB0 unless --link names another; making it needs root) and answers the program's
frames until it is stopped, then removes the link. A frame is byte 2, one command letter,
optional ASCII data and byte 13; each is answered once, right after its 13, with ASCII text
and no terminator. The setup is held in memory and written to --flash by W.
"""
import argparse
import os
import signal
import tty

DEFAULT_SETUP = "Gain=4,Threshold=512,Delay=10"
CALIBRATION = "Cal0=100,Cal1=205,Cal2=310,Cal3=415,Cal4=520"


def parse(pairs):
    return dict(pair.split("=", 1) for pair in pairs.split(",") if "=" in pair)


def join(pairs):
    return ",".join(f"{name}={value}" for name, value in pairs.items())


class Device:
    def __init__(self, model, firmware, flash):
        self.model, self.firmware, self.flash = model, firmware, flash
        self.strobe_hz = 0
        if os.path.exists(flash):
            with open(flash) as stored:
                self.setup = parse(stored.read().strip())
        else:
            self.setup = parse(DEFAULT_SETUP)

    def answer(self, command, data):
        if command == "V":
            return f"{self.model} {self.firmware}"
        if command == "T" and data.isdigit():
            self.strobe_hz = int(data)
            return f"STROBE {self.strobe_hz} Hz"
        if command == "M":
            # The photodiode sees every flash: its level is the strobe's frequency.
            return str(self.strobe_hz)
        if command == "R":
            return join(self.setup)
        if command == "L":
            pairs = parse(data)
            for name in pairs:
                if name not in self.setup:
                    return f"ERROR {name}"
            self.setup.update(pairs)
            return f"LOADED {len(pairs)}"
        if command == "W":
            with open(self.flash, "w") as stored:
                stored.write(join(self.setup) + "\n")
            return "SAVED"
        if command == "C":
            return CALIBRATION
        return "ERROR"


def main():
    options = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    options.add_argument("--link", default="/dev/ttyUSB0")
    options.add_argument("--model", default="VX-100")
    options.add_argument("--firmware", default="1.0.3")
    options.add_argument("--flash", default="/tmp/velvirix-device-flash.txt")
    args = options.parse_args()
    device = Device(args.model, args.firmware, args.flash)

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.islink(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: exit(0))
    print(f"device stand-in on {args.link}", flush=True)
    frame = None
    try:
        while True:
            for byte in os.read(master, 1024):
                if byte == 2:
                    frame = bytearray()
                elif byte == 13 and frame is not None:
                    text = frame.decode("ascii", "replace")
                    os.write(master, device.answer(text[:1], text[1:]).encode("ascii"))
                    frame = None
                elif frame is not None:
                    frame.append(byte)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


if __name__ == "__main__":
    main()
