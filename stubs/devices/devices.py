#!/usr/bin/env python3
"""Device stand-in: stands in for the RS-485 line of the gas-alarm system's devices (BSU-KE
controller, CH/CO detectors, PD-E panels, BUR/BRV blocks, ...), which these machines don't have.
Every device on the simulated line has an address, a type and its own register map and answers
Modbus RTU (115200 8E1, CRC-16/MODBUS low byte first) from that map. The line is the far end of
a pty pair made by socat; the program's portName names the near end.

    python3 devices.py [-v] [--master MS] PATH DEVICE...

PATH is the program's end (e.g. /tmp/ttyScada); the stand-in's own end is PATH.line. DEVICE is
ADR:TYPE, TYPE a TypeDev name of the program: rei bsu_ke bsu_e ch co pd_e bur brv bsLl bsHl chLoRa
coLoRa pdeLoRa chAnalize coAnalize. bur/brv are blocks of 8 points at ADR..ADR+7, each answering
separately (bsu_e answers type code 2 and rei 0xFF: the program's search knows neither and lists
them as "неизвестно"). ADR 0 is a device (block) waiting for the address hand-out. --master MS: the stand-in
is also the line's own master and polls its devices every MS ms, request and reply both on the
line (for the program's read mode); while the program's port is closed its polls are lost, as
on a real line. -v logs the line's frames to stderr.

Register map (16-bit registers, 64 per device). Detectors and the rest (BUR/BRV share R0-R5 and
R10-R13): R0 serial, R1 hi AdrBsu / lo own address, R2 version, R3 type code, R4 status H/L
(BUR: H = relay state, BRV: H = input state), R5 control (a BUR switches its relay to R5 hi), R6
gas, R7 temperature, R8-R9 thresholds, R10 master address / default state, R11 DIP, R12 hi Slave
/ lo StartAdr, R13 hi PowerR / lo NumR, R30-R33 the configuration frame last taken. BSU-KE: R0 lo
slave count, R1 lo own address, R2 lo flag, R3-R4 event index (the master writes it), R5-R6 event
count, R7-R21 the events index, index-1, index-2 (10 bytes each: code, source address, hour,
minute, 0, second, day, month, 0, year-2000; code 255 = none), R22-R25 the clock (hour, minute,
0, second, day, month, 0, year-2000). FC3 reads, FC16 writes (answered by the 8-byte echo). Writing
R1 moves a device to the address in R1 lo. A broadcast FC16 of R30-R33 with AA CC in R31 (address
hand-out / configuration: AdrBsu, Adr, AA, CC, PowerR, NumR, Slave, StartAdr) is taken by the
first waiting device: it sets R1, R13 and R12 from it and answers at its new address. Broadcasts
get no reply.

Commands on stdin, one reply line each on stdout ("ok", "error ..." or the answer):
    set ADR FIELD VALUE   FIELD: serial adrbsu version type status statush statusl control gas
                          temp thr1 thr2 def dip slave startadr power numr; relay, input (= statush);
                          slaves, flag (bsu_ke); rN = register N. VALUE decimal or 0x..
    bit ADR BIT 0|1       a status bit: h0..h7, l0..l7, or its name (detectors: co1 co2 fault test
                          valve ch1 ch2 / smoke ext temp nolink short break valvebreak nocalib;
                          pd_e, pdeLoRa, bsu_e: fault breakin test valve ch1 ch2 alarm1 / fire ext
                          alarm2 to co1 co2 valvebreak noslave)
    event ADR CODE [SRC]  bsu_ke: a new event (code as CommonTools.arrEvent) from address SRC,
                          stamped with the device's clock
    clock ADR YYYY-MM-DD HH:MM:SS   bsu_ke: sets its clock, which runs on from there
    mute ADR | unmute ADR the device stops / starts answering again
    corrupt ADR [N]       the device's next N replies (default 1) go out with a wrong CRC
    wait ADR              the device (a whole BUR/BRV block) waits for the address hand-out
    add ADR:TYPE | del ADR
    raw HEX               puts these bytes on the line as they are (e.g. raw 05 03 14 ...)
    master MS | master off
    show ADR              "ADR TYPE waiting|- R0..R33" in hex
    list                  "ADR:TYPE ..." of the devices on the line
"""
import os, select, subprocess, sys, termios, time, tty, ctypes, signal, fcntl, struct
from datetime import datetime, timedelta

# type -> (R3 type code, R2 version, status bit layout)
SZ = dict(zip(['co1', 'co2', 'fault', 'test', 'valve', 'ch1', 'ch2', 'h7', 'smoke', 'ext', 'temp', 'nolink',
               'short', 'break', 'valvebreak', 'nocalib'], range(16)))
PDE = dict(zip(['h0', 'fault', 'breakin', 'test', 'valve', 'ch1', 'ch2', 'alarm1', 'fire', 'ext', 'alarm2', 'to',
                'co1', 'co2', 'valvebreak', 'noslave'], range(16)))
TYPES = {'rei': (0x00FF, 0x0102, SZ), 'bsu_ke': (0, 0, {}), 'bsu_e': (0x0002, 0x0102, PDE),
         'ch': (0x0001, 0x0102, SZ), 'co': (0x0004, 0x0102, SZ), 'pd_e': (0x0005, 0x0102, PDE),
         'bur': (0x0008, 0x0102, SZ), 'brv': (0x0009, 0x0102, SZ), 'bsLl': (0x0007, 0x0102, SZ),
         'bsHl': (0x000B, 0x0102, SZ), 'chLoRa': (0x8001, 0x0102, SZ), 'coLoRa': (0x8004, 0x0102, SZ),
         'pdeLoRa': (0x8005, 0x0102, PDE), 'chAnalize': (0x0901, 0x0104, SZ), 'coAnalize': (0x0904, 0x0104, SZ)}
# field -> (register, 'w' whole / 'h' high byte / 'l' low byte)
FIELDS = {'serial': (0, 'w'), 'adrbsu': (1, 'h'), 'version': (2, 'w'), 'type': (3, 'w'), 'status': (4, 'w'),
          'statush': (4, 'h'), 'relay': (4, 'h'), 'input': (4, 'h'), 'statusl': (4, 'l'), 'control': (5, 'w'),
          'gas': (6, 'w'), 'temp': (7, 'w'), 'thr1': (8, 'w'), 'thr2': (9, 'w'), 'def': (10, 'w'), 'dip': (11, 'w'),
          'slave': (12, 'h'), 'startadr': (12, 'l'), 'power': (13, 'h'), 'numr': (13, 'l'),
          'slaves': (0, 'l'), 'flag': (2, 'l')}
NREG = 64


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def frame(body):
    c = crc16(body)
    return bytes(body) + bytes([c & 0xFF, c >> 8])


def stamp(t):
    return [t.hour, t.minute, 0, t.second, t.day, t.month, 0, t.year - 2000]


class Dev:
    serials = 1000

    def __init__(self, adr, type, block):
        code, ver, self.bits = TYPES[type]
        self.type, self.block = type, block
        self.waiting = adr == 0
        self.mute, self.corrupt, self.events, self.clock = False, 0, [], timedelta()
        self.regs = [0] * NREG
        Dev.serials += 1
        r = self.regs
        if type == 'bsu_ke':
            r[1] = adr
        else:
            r[0], r[1], r[2], r[3] = Dev.serials, adr, ver, code
            r[7] = 22
            r[8], r[9] = (20, 100) if type in ('co', 'coLoRa', 'coAnalize') else (10, 20)
            r[13] = 0x0300

    @property
    def adr(self):
        return self.regs[1] & 0xFF

    def now(self):
        return datetime.now() + self.clock

    def read(self, start, count):
        r = self.regs
        if self.type == 'bsu_ke':
            idx, n = (r[3] << 16) + r[4], len(self.events)
            r[5], r[6] = n >> 16, n & 0xFFFF
            b = []
            for k in (idx, idx - 1, idx - 2):
                code, src, t = self.events[k - 1] if 0 < k <= n else (255, 0, None)
                b += [code, src] + (stamp(t) if t else [0] * 8)
            b += stamp(self.now())
            r[7:26] = [(b[i] << 8) + b[i + 1] for i in range(0, len(b), 2)]
        return r[start:start + count]

    def write(self, start, vals):
        self.regs[start:start + len(vals)] = vals
        if self.type == 'bur' and start <= 5 < start + len(vals):
            self.set(4, 'h', self.regs[5] >> 8)

    def set(self, reg, part, v):
        r = self.regs[reg]
        self.regs[reg] = v & 0xFFFF if part == 'w' else (r & 0xFF) | (v & 0xFF) << 8 if part == 'h' else (r & 0xFF00) | v & 0xFF

    def take(self, v):
        # the hand-out / configuration frame: AdrBsu,Adr | AA,CC | PowerR,NumR | Slave,StartAdr
        self.regs[30:34] = v
        self.regs[1], self.regs[13], self.regs[12] = v[0], v[2], v[3]
        self.waiting = False


class Line:
    def __init__(self, path, specs, verbose):
        self.devs, self.verbose, self.buf, self.last = [], verbose, b'', 0
        self.master, self.next_poll, self.poll_i = 0, 0, 0
        for s in specs:
            self.add(s)
        self.socat = subprocess.Popen(['socat', 'pty,raw,echo=0,link=' + path, 'pty,raw,echo=0,link=' + path + '.line'],
                                      preexec_fn=lambda: ctypes.CDLL(None).prctl(1, signal.SIGTERM))
        for _ in range(100):
            if os.path.exists(path + '.line') and os.path.exists(path):
                break
            time.sleep(0.05)
        self.fd = os.open(path + '.line', os.O_RDWR | os.O_NOCTTY | os.O_NONBLOCK)
        tty.setraw(self.fd)
        # the program's end, never read here: only to see whether someone takes in what the master sends
        self.near = os.open(path, os.O_RDWR | os.O_NOCTTY | os.O_NONBLOCK)

    def add(self, spec):
        adr, type = spec.split(':')
        if type not in TYPES:
            raise ValueError('unknown type ' + type)
        adr, n = int(adr, 0), 8 if type in ('bur', 'brv') else 1
        block = object()
        self.devs += [Dev(adr + i if adr else 0, type, block) for i in range(n)]

    def find(self, adr):
        for d in self.devs:
            if d.adr == adr and adr != 0:
                return d
        raise ValueError('no device at %d' % adr)

    def log(self, what, data):
        if self.verbose:
            print('%s %s' % (what, data.hex(' ')), file=sys.stderr, flush=True)

    def send(self, data):
        self.log('->', data)
        try:
            os.write(self.fd, data)
        except OSError:
            pass

    def receive(self, data):
        if time.time() - self.last > 0.05:
            self.buf = b''  # a pause on the line ends an unfinished frame
        self.last = time.time()
        self.buf += data
        while len(self.buf) >= 8:
            fc = self.buf[1]
            n = 9 + self.buf[6] if fc == 16 else 8
            if len(self.buf) < n:
                return
            f, rest = self.buf[:n], self.buf[n:]
            if crc16(f[:-2]) == f[-2] | f[-1] << 8:
                self.buf = rest
                self.log('<-', f)
                reply = self.answer(f)
                if reply:
                    self.send(reply)
            else:
                self.buf = self.buf[1:]

    def answer(self, f):
        adr, fc = f[0], f[1]
        start, count = f[2] << 8 | f[3], f[4] << 8 | f[5]
        if adr == 0:
            vals = [f[7 + 2 * i] << 8 | f[8 + 2 * i] for i in range(count)] if fc == 16 else []
            if fc == 16 and start == 30 and count == 4 and vals[1] == 0xAACC:
                for d in self.devs:
                    if d.waiting:
                        d.take(vals)
                        break
            return None
        d = next((d for d in self.devs if d.adr == adr and not d.mute), None)
        if d is None:
            return None
        if fc not in (3, 16):
            body = [adr, fc | 0x80, 1]
        elif start + count > NREG or count == 0:
            body = [adr, fc | 0x80, 2]
        elif fc == 3:
            body = [adr, 3, 2 * count]
            for v in d.read(start, count):
                body += [v >> 8, v & 0xFF]
        else:
            d.write(start, [f[7 + 2 * i] << 8 | f[8 + 2 * i] for i in range(count)])
            body = list(f[:6])
        reply = bytearray(frame(body))
        if d.corrupt:
            d.corrupt -= 1
            reply[-1] ^= 0x5A
        return bytes(reply)

    def poll(self):
        # the line's own master: a read of R0-R9, then of R10-R17, of each device in turn
        devs = [d for d in self.devs if not d.waiting]
        unread = struct.unpack('i', fcntl.ioctl(self.near, termios.FIONREAD, b'\0' * 4))[0]
        if unread:  # the last poll is still unread: no one listens, and a line loses what no one hears
            termios.tcflush(self.near, termios.TCIFLUSH)
        if unread or not devs:
            return
        i = self.poll_i % (2 * len(devs))
        self.poll_i += 1
        req = frame([devs[i // 2].adr, 3, 0, 10 * (i % 2), 0, 10 - 2 * (i % 2)])
        self.send(req)
        reply = self.answer(req)
        if reply:
            time.sleep(0.005)
            self.send(reply)

    def command(self, words):
        c, a = words[0], words[1:]
        if c == 'set':
            reg, part = (int(a[1][1:]), 'w') if a[1][0] == 'r' and a[1][1:].isdigit() else FIELDS[a[1]]
            self.find(int(a[0])).set(reg, part, int(a[2], 0))
        elif c == 'bit':
            d = self.find(int(a[0]))
            n = d.bits[a[1]] if a[1] in d.bits else int(a[1][1]) + (8 if a[1][0] == 'l' else 0)
            mask = 1 << (8 + n) if n < 8 else 1 << (n - 8)  # h0..h7: bits 8..15 of R4, l0..l7: bits 0..7
            d.regs[4] = d.regs[4] | mask if int(a[2]) else d.regs[4] & ~mask
        elif c == 'event':
            d = self.find(int(a[0]))
            d.events.append((int(a[1], 0), int(a[2], 0) if len(a) > 2 else 0, d.now()))
        elif c == 'clock':
            d = self.find(int(a[0]))
            d.clock = datetime.strptime(a[1] + ' ' + a[2], '%Y-%m-%d %H:%M:%S') - datetime.now()
        elif c in ('mute', 'unmute'):
            self.find(int(a[0])).mute = c == 'mute'
        elif c == 'corrupt':
            self.find(int(a[0])).corrupt = int(a[1]) if len(a) > 1 else 1
        elif c == 'wait':
            block = self.find(int(a[0])).block
            for d in self.devs:
                d.waiting = d.waiting or d.block is block
        elif c == 'add':
            self.add(a[0])
        elif c == 'del':
            self.devs.remove(self.find(int(a[0])))
        elif c == 'raw':
            self.send(bytes(int(x, 16) for x in a))
        elif c == 'master':
            self.master = 0 if a[0] == 'off' else int(a[0]) / 1000
        elif c == 'show':
            d = self.find(int(a[0]))
            return '%d %s %s %s' % (d.adr, d.type, 'waiting' if d.waiting else '-',
                                    ' '.join('%04x' % v for v in d.read(0, 34)))
        elif c == 'list':
            return ' '.join('%d:%s%s' % (d.adr, d.type, ':waiting' if d.waiting else '') for d in self.devs)
        else:
            raise ValueError('unknown command ' + c)
        return 'ok'

    def run(self):
        pending = b''
        while True:
            timeout = max(0, self.next_poll - time.time()) if self.master else 1
            r, _, _ = select.select([self.fd, 0], [], [], timeout)
            if self.fd in r:
                try:
                    self.receive(os.read(self.fd, 4096))
                except BlockingIOError:
                    pass
            if 0 in r:
                data = os.read(0, 4096)
                if not data:
                    return
                pending += data
                while b'\n' in pending:
                    line, pending = pending.split(b'\n', 1)
                    words = line.decode().split()
                    if words:
                        try:
                            out = self.command(words)
                        except (ValueError, IndexError, KeyError) as e:
                            out = 'error %s' % e
                        print(out, flush=True)
            if self.master and time.time() >= self.next_poll:
                self.poll()
                self.next_poll = time.time() + self.master


def main(argv):
    verbose = '-v' in argv
    argv = [a for a in argv if a != '-v']
    master = 0
    if argv[:1] == ['--master']:
        master, argv = int(argv[1]) / 1000, argv[2:]
    if not argv:
        sys.exit(__doc__)
    line = Line(argv[0], argv[1:], verbose)
    line.master = master
    print('ready ' + argv[0], flush=True)
    try:
        line.run()
    except KeyboardInterrupt:
        pass
    finally:
        line.socat.terminate()


if __name__ == '__main__':
    main(sys.argv[1:])
