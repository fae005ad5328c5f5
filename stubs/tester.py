#!/usr/bin/env python3
"""Stand-in for the battery and electric-gun tester, a device these machines lack.

It opens a pseudo-terminal, links its far end as a serial port name (/dev/ttyUSB0 by default)
that Mono's SerialPort.GetPortNames lists, and answers the program's commands: I, !, ?, #A,
s, E1/E0, L, M, P, Z. Every text reply ends with '>'. Test records are computed from a plain
model, never stored: battery EMF less internal resistance times current; an
inductance-limited start-up surge, then the running current with six commutator ripples a
motor revolution; a current rise and a sound peak for each shot.

Options make an old firmware (--old: version 600, which answers `err` to `!` and gives its
constants as text to `?`), a blank tester (--blank: serial number 0), a tester in its
bootloader (--boot), a short circuit (--short: `H` after L), an error code in the L reply
(--errdiag N) and the wait for a shot (--wait seconds).
While it runs, a line `volts X` on its standard input sets the battery's voltage; each command
received is printed on its standard output.

Firmware update, as Form4 uses it: `U` restarts the running tester into its bootloader
(reply `OK>`); in the bootloader `W<length>` is answered `#>`, then the image's bytes follow and
the reply is `OK>`, or `err>` for an image shorter than 4 bytes; `G` starts the new firmware
(reply `OK>`), whose version is the image's first four bytes, little-endian.
"""
import argparse
import math
import os
import pty
import random
import select
import struct
import sys
import time
import tty

DT = 0.1  # ms between samples


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


class Tester:
    R_TOTAL = 0.025    # battery, wires and tester, ohm
    L_MOTOR = 80e-6    # motor winding, henry
    I_SURGE = 70.0     # start-up peak, A
    TAU = 10.0         # spin-up time constant, ms
    RPM = 30000.0      # no-load speed
    GEAR = 18.72       # speed / rate of fire
    PERIOD = 60000.0 / (RPM * 0.95 / GEAR)  # ms between shots, at the loaded motor's speed

    def __init__(self, a):
        self.a = a
        self.volts = a.volts
        self.power = False
        self.boot = a.boot
        self.const = dict(version=a.fw, init_complit=1, serial=0 if a.blank else 1234, date_en=1,
                          ilimit=100, icoef=12.6, vcoef=223.825, hwver=2,
                          rt1=1.4, rt2=2.0, rs=1.7, aux=0)
        self.record = b""
        self.shot_at = None     # time the pending L or M reply is due
        self.shot_reply = ""
        self.raw_wanted = 0     # bytes still expected after #A or W
        self.raw_kind = ""
        self.raw = b""

    # ----- the exchange -----
    def handle(self, cmd):
        c = self.const
        if cmd == "I":
            if self.boot:
                return "Arm-V_AST BOOT:%d%03d>" % (c["hwver"], self.a.boot_version)
            return "Arm-V_AST v%d>" % c["version"]
        if self.boot:
            if cmd.startswith("W"):
                self.expect(int(cmd[1:]), "image")
                return "#>"
            if cmd == "G":
                self.boot = False
                return "OK>"
            return "err>"
        if cmd == "!":
            if c["version"] <= 610:  # firmware older than the binary constants
                return "err>"
            b = struct.pack("<iIiIIffIfffI", c["version"], c["init_complit"], c["serial"], c["date_en"],
                            c["ilimit"], c["icoef"], c["vcoef"], c["hwver"], c["rt1"], c["rt2"], c["rs"], c["aux"])
            return b + struct.pack("<H", crc16(b))
        if cmd == "?":
            return ("Program_version=%d;serial_number=%d;init_complit=%d;ilimit=%d;icoef=%g;vcoef=%g;"
                    "hwver=%d;aux=%d;RT1=%g;RT2=%g;RS=%g>" % (
                        c["version"], c["serial"], c["init_complit"], c["ilimit"], c["icoef"], c["vcoef"],
                        c["hwver"], c["aux"], c["rt1"], c["rt2"], c["rs"]))
        if cmd == "#A":
            self.expect(44, "const")
            return "#>"
        if cmd == "s":
            return "s%d;%d>" % (round(self.volts * c["vcoef"]), 1 if self.power else 0)
        if cmd in ("E1", "E0"):
            self.power = cmd == "E1"
            return "OK>"
        if cmd == "U":
            self.boot = True
            return "OK>"
        if cmd == "Z":
            self.shot_at = None
            return "OK>"
        if cmd == "P":
            return self.record
        if cmd[:1] in ("L", "M"):
            f = cmd[1:].split(";")
            if self.a.short and cmd[0] == "L":
                self.arm("H>")
                return ""
            if cmd[0] == "M":
                samples = self.motor(int(f[0]))
            elif f[0] == "4" and len(f) == 2:
                samples = self.single()
            else:
                samples = self.burst(int(f[0]))
            self.record = self.encode(samples)
            tim = (len(samples) - 1) * DT
            self.arm("L%d;%d;%d>" % (round(tim), len(samples), self.a.errdiag))
            return ""
        return "err>"

    def arm(self, reply):
        self.shot_reply = reply
        self.shot_at = time.time() + self.a.wait

    def expect(self, n, kind):
        self.raw_wanted, self.raw_kind, self.raw = n, kind, b""

    def received(self, data):
        """Bytes that follow #A or W; returns the reply once all have come."""
        self.raw += data
        if len(self.raw) < self.raw_wanted:
            return ""
        self.raw_wanted = 0
        if self.raw_kind == "const":
            v = struct.unpack("<IiIIffIfffI", self.raw[:44])
            self.const.update(zip(("init_complit", "serial", "date_en", "ilimit", "icoef", "vcoef", "hwver",
                                   "rt1", "rt2", "rs", "aux"), v))
            return "OK>"
        if len(self.raw) < 4:
            return "err>"
        self.const["version"] = struct.unpack("<i", self.raw[:4])[0]
        return "OK>"

    # ----- the model -----
    def run(self, n, starts, stops, shots, loaded):
        """n samples; the motor runs from each start to its stop (ms); shots at the given times."""
        out, i, v, theta, rng = [], 0.0, self.volts, 0.0, random.Random(1)
        surged, t_surge = False, 0.0
        for k in range(n):
            t = k * DT
            on = [s for s, e in zip(starts, stops) if s <= t < e]
            if not on:
                i, surged = max(0.0, i - 40.0), False  # the current falls away within a sample
            elif not surged:
                # Inductance-limited rise, dI = V dt / L, up to the start-up peak.
                i += v * DT / 1000 / self.L_MOTOR
                surged, t_surge = i >= self.I_SURGE, t
            else:
                ref = min(shots, key=lambda ts: abs(ts - t)) if shots else t
                load = ((t - ref) % self.PERIOD) / self.PERIOD if loaded else 0.0
                run = 8.0 + 12.0 * load if loaded else 6.0
                rpm = self.RPM * (1 - math.exp(-(t - on[0]) / self.TAU)) * (1 - 0.1 * load)
                theta += 6 * rpm / 60000.0 * DT * 2 * math.pi
                i = run + (self.I_SURGE - run) * math.exp(-(t - t_surge) / self.TAU)
                i *= 1 + 0.05 * rpm / self.RPM * math.sin(theta)
            v = max(0.0, self.volts - i * self.R_TOTAL)
            snd = 20 + rng.random() * 20 if on else 0.0
            for ts in shots:
                if ts <= t < ts + 10:
                    snd += 1500 * math.exp(-(t - ts) / 0.8)
            out.append((i, v, snd))
        return out

    def burst(self, ms):
        ms = min(max(ms, 10), 800)
        n = ms * 10 + 1
        shots = [60 + k * self.PERIOD for k in range(int(ms / self.PERIOD) + 1) if 60 + k * self.PERIOD < ms - 5]
        return self.run(n, [DT / 2], [ms + 1.0], shots, True)

    def single(self):
        starts = [w * 200.0 + 0.5 for w in range(4)]
        shots = [s + 60 for s in starts]
        return self.run(8001, starts, [s + 3 for s in shots], shots, True)

    def motor(self, ms):
        ms = min(max(ms, 10), 400)
        return self.run(ms * 10 + 1, [DT / 2], [ms + 1.0], [], False)

    def encode(self, samples):
        c, out = self.const, bytearray()
        for i, v, s in samples:
            ri = min(4095, int(round(i * c["icoef"])))
            rv = min(4095, int(round(v * c["vcoef"])))
            s = min(4095, int(s))
            out += struct.pack("<IB", (ri << 20) | (rv << 8) | (s >> 4), s & 15)
        return bytes(out)


def main():
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument("--link", default="/dev/ttyUSB0")
    p.add_argument("--volts", type=float, default=12.4)
    p.add_argument("--fw", type=int, default=611)
    p.add_argument("--old", action="store_true")
    p.add_argument("--blank", action="store_true")
    p.add_argument("--boot", action="store_true")
    p.add_argument("--boot-version", type=int, default=105)
    p.add_argument("--short", action="store_true")
    p.add_argument("--errdiag", type=int, default=0)
    p.add_argument("--wait", type=float, default=1.0)
    a = p.parse_args()
    if a.old and a.fw > 610:
        a.fw = 600
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.islink(a.link):
        os.remove(a.link)
    elif os.path.exists(a.link):
        sys.exit(a.link + " is a real port; give the stand-in another name with --link")
    os.symlink(os.ttyname(slave), a.link)
    dev = Tester(a)
    buf, inputs = b"", [master, sys.stdin]
    print("tester on", a.link, flush=True)
    try:
        while True:
            wait = None if dev.shot_at is None else max(0.0, dev.shot_at - time.time())
            ready, _, _ = select.select(inputs, [], [], wait)
            if sys.stdin in ready:
                line = sys.stdin.readline()
                if not line:
                    inputs.remove(sys.stdin)
                elif line.startswith("volts "):
                    dev.volts = float(line.split()[1])
            if dev.shot_at is not None and time.time() >= dev.shot_at:
                dev.shot_at = None
                os.write(master, dev.shot_reply.encode())
            if master not in ready:
                continue
            buf += os.read(master, 65536)
            while buf:
                if dev.raw_wanted:
                    take = dev.raw_wanted - len(dev.raw)
                    reply, buf = dev.received(buf[:take]), buf[take:]
                elif b"\r" in buf:
                    line, buf = buf.split(b"\r", 1)
                    print(line.decode("latin-1").strip(), flush=True)
                    reply = dev.handle(line.decode("latin-1").strip())
                else:
                    break
                if reply:
                    data = reply.encode() if isinstance(reply, str) else reply
                    while data:
                        data = data[os.write(master, data):]
    finally:
        os.remove(a.link)


if __name__ == "__main__":
    main()
