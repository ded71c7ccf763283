#!/usr/bin/env python3
"""Stand-in for the tester device (the AT5600 the program talks to over a serial port).

It is not the device. It opens a pseudo-terminal, links its slave as a serial port name that Mono
lists (default /dev/ttyUSB9; we run as root) and answers the program's commands, computing each
answer from what it was sent and from what it keeps (the downloaded program, its flash words).
Start it with stubs/start-tester, which also builds the modem-line shim a Mono client needs
(LD_PRELOAD, stubs/modemlines.c).  Usage: tester.py [--port PATH] [--fault-file PATH]

Every command is one line ending in "\\n" ("\\r" and blank lines are ignored); every answer line
ends in "\\r\\n". A closing line has 2 as its second field. Commands and answers:
  *IDN?                -> AT5600,<serial>,<major>.<minor>.<build>,<MAIN|BOOT>
  $IDN                 -> MELLATO, then the *IDN? answer (the maker's name is what a port is known by)
  E_ENABLED_A          -> A_ENABLED_E,1,<test code> per enabled test, then A_ENABLED_E,2,<count>
  E_RQ_CTRL            -> A_STAT,0,0
  E_PROG_A,1,<line>    -> nothing; starts a new program with <line>
  E_PROG_A,0,<line>    -> nothing; adds <line>
  E_PROG_A,2,<line>    -> adds <line> (may be empty), then checks the program: A_ACK_PROG_E,<tests>
                          when every line of [Listing]/[Audit]/[Diagnostic] is a known test line and
                          [Listing] has one, else A_ERROR_E,PROG,<line number>,<reason> (and no program)
  E_RUN                -> A_NO_PROG_E without an accepted program; else per [Listing] test n:
                          A_RES_E,0,<n>,<code>,<limit mode>,<pass 00|01>,<code 0000|0001 low|0002 high|
                          0003 no limits>,<|value|>,<+|->   then A_RES_E,2,<run seconds>,<PASS|FAIL>
                          The value is the middle of the test's limits (above a minimum, below a
                          maximum), so a part within its limits passes; pass/fail is its comparison.
  E_MEAS_TEST_A,<cmd>  -> A_ACK_MEAS_E when <cmd> starts with a test name, else A_ERROR_E,MEAS,<reason>
  E_CMEAS_A,<cmd>      -> A_RES_E,0,1,<test name>,0,00,<value> then A_RES_E,2,PASS; value =
                          (|a - b| + 1) / 1000 * p: a, b the last two numbers of <cmd> (the nodes),
                          p its first number when it has more (FAIL with fewer than two numbers)
  E_SCOMP_A, E_OCOMP_A, E_LCOMP_A     -> A_SCOMP_E / A_OCOMP_E / A_LCOMP_E,2,PASS (NONE without a program)
  E_MEAS_SCOMP_A, E_MEAS_OCOMP_A      -> A_SCOMP_E,2,PASS / A_OCOMP_E,2,PASS (trial measurement)
  E_SELFTEST_A         -> A_SELFTEST_E,1,<step>,<total>,<name>,<value>,<PASS|FAIL> per step,
                          then A_SELFTEST_E,2,<PASS|FAIL>
  E_KEYCODE_A,<code>   -> A_KEYCODE_E,2,ACCEPTED when <code> is 16 hex digits (groups of 4 may be
                          joined by "-"), else A_KEYCODE_E,2,REJECTED
  E_DIAG_A             -> A_DIAG_E,1,<name>,<value> per item, then A_DIAG_E,2,PASS,<items>
  Firmware download (001, as its ImageBlock and sections send it); words are 16 bit, unwritten = FFFF:
  HAL:ALLOW 1337, :HAL:ALLOW 1337 -> nothing; allows the jump    :SYS:PC:JMP:BOOT -> nothing; BOOT mode
  :RESET -> nothing; MAIN mode      :MEM:FLA:CHK? <start>, <count> -> CRC-16/CCITT-FALSE of the words
  :MEM:FLASH:ERASE:EXT:SECT <n> / :MEM:FLASH:ERASE:INT:SECT <n> -> erases 2048 words from 1048576+n*2048
                          / 1024 words from n*1024, answers 1
  :MEM:FLA <count>, <start>, <hex> -> stores count words (4 hex digits each), answers count (0 if malformed)
  anything else        -> A_ERROR_E,UNKNOWN,<command>
Errors on request: while the fault file (--fault-file, $TESTER_STANDIN_FAULT) holds a line that starts
a command (or "*"), that command gets its error answer: $IDN/*IDN? A_ERROR_E,IDN; E_PROG_A,2
A_ERROR_E,PROG,0,FAULT; E_RUN every value outside its limits (FAIL); E_MEAS_TEST_A A_ERROR_E,MEAS,FAULT;
E_CMEAS_A and compensations ...,2,FAIL; E_SELFTEST_A step 3 out of tolerance (FAIL); E_KEYCODE_A
REJECTED; E_DIAG_A A_DIAG_E,2,FAIL,FAULT; :MEM:FLA and erase 0; :MEM:FLA:CHK? a wrong CRC.
A line "!<command>" makes the tester stop answering: that command gets no answer at all.
"""
import os, re, signal, sys, tty

GROUPS = ("1:LS LP LSB LPB ZB LSBX LPBX ZBX QL D RLS RLP MAGX WATX ANGL MAGP WATP|2:ILK IR IRF|4:R VS|"
          "5:SURG|6:CTY|7:R2|8:L2|9:LL|10:C|11:C2|12:TR|13:TRL CTM|14:LVOC VOC VOCX VOCP|15:PHAS|"
          "16:ILOS|17:RLOS|18:LBAL|19:GBAL|20:RESP|21:MAGI PWRF|22:STRW STRX STRP|23:HPDC HPAC HPF|"
          "24:Z|25:WATT|26:TRIM|27:OUT|28:WAIT|29:CTP")
GROUP = {code: int(g) for g, codes in (p.split(":") for p in GROUPS.split("|")) for code in codes.split()}
# Where a test line's limits are (TestTypesGroupingService reads it so): code, flags, parameters,
# then the anchor (the first field that is not a parameter "d.dddd<prefix>": the integration, or the
# frequency list, or the first terminal), terminals, user offset, limits. Per group: limit kind,
# index of the limit letter in the flags, fields from the anchor to the last one before the limits.
LAYOUT = {1: ("mm", None, 3), 2: ("any", None, 3), 4: ("mm", 0, 3), 5: ("mm", 0, 2), 7: ("xy", None, 5),
          8: ("nr", None, 5), 9: ("mm", 1, 6), 10: ("mm", 0, 3), 11: ("nr", None, 5), 12: ("rt", 0, 7),
          13: ("rt", 1, 5), 14: ("mm", 1, 5), 15: ("mm", 0, 7), 16: ("mm", 0, 7), 17: ("mm", 0, 5),
          18: ("mm", 0, 6), 19: ("mm", 0, None), 20: ("any", None, 6), 21: ("mm", 1, 3), 22: ("any", None, 2),
          23: ("any", None, 2), 24: ("mm", 1, 3), 25: ("mm", 0, 3), 29: ("mm", 0, 5)}
ANY_LIMIT = {"IR": "G", "IRF": "G", "RESP": "V"}  # the other LimitAny tests have one maximum
PREFIX = dict(zip("EPTGMkmunpfa", (1e18, 1e15, 1e12, 1e9, 1e6, 1e3, 1e-3, 1e-6, 1e-9, 1e-12, 1e-15, 1e-18)))
PARAMETER = re.compile(r"-?\d+\.\d{4}[A-Za-z]?")
SELF_TEST = (("SUPPLY", 24.0, 0.05), ("REFERENCE", 2.5, 0.001), ("SOURCE", 1.0, 0.01),
             ("RELAYS", 64.0, 0.0), ("HIGH VOLTAGE", 1000.0, 0.02))


def number(text):
    """'10.0000m' -> 0.01; '-05.00' -> -5.0; a unit after the prefix is allowed ('5mOhm')."""
    m = re.fullmatch(r"\s*([-+]?\d*\.?\d+)\s*([A-Za-z]*)\s*", text)
    if not m:
        raise ValueError(text)
    return float(m.group(1)) * PREFIX.get(m.group(2)[:1], 1.0)


def crc16(words):
    c = 0xFFFF
    for w in words:
        for b in (w >> 8, w & 0xFF):
            c ^= b << 8
            for _ in range(8):
                c = ((c << 1) ^ 0x1021) & 0xFFFF if c & 0x8000 else (c << 1) & 0xFFFF
    return c


def limits(fields):
    """(mode text, low, high) of a test line split on commas; low/high None when open."""
    code, flags = fields[0].strip(), fields[1].strip().upper()
    kind, letter_at, skip = LAYOUT[GROUP[code]]
    if kind == "any":
        letter = ANY_LIMIT.get(code, "L")
    elif kind in ("mm", "rt"):
        letter = flags[{1: int(len(flags) > 2), 13: int(code != "CTM")}.get(GROUP[code], letter_at)]
    else:
        letter = "P"
    if skip is None:  # group 19 writes its limits last
        lim = [f.strip() for f in fields[-{"V": 2, "G": 1, "L": 1}.get(letter, 3):]]
    else:
        anchor = next(i for i in range(2, len(fields)) if not PARAMETER.fullmatch(fields[i].strip()))
        lim = [f.strip() for f in fields[anchor + skip + 1:]]
    if kind == "xy":  # X, Y, -error%, +error%: the ratio X/Y
        nominal, neg, pos = number(lim[0]) / number(lim[1]), number(lim[2]), number(lim[3])
    elif kind == "rt" and letter == "T":  # primary turns, tolerance, secondary turns, tolerance
        p, pt, s, st = (number(x) for x in lim[:4])
        return "#", (p - pt) / (s + st), (p + pt) / (s - st)
    elif kind == "rt":  # primary:secondary, -error%, +error%
        p, s = lim[0].split(":")
        nominal, neg, pos = number(p) / number(s), number(lim[1]), number(lim[2])
    elif letter == "V":
        return "><", number(lim[0]), number(lim[1])
    elif letter == "G":
        return ">", number(lim[0]), None
    elif letter == "L":
        return "<", None, number(lim[0])
    else:  # P, D: nominal, -error, +error
        nominal, neg, pos = number(lim[0]), number(lim[1]), number(lim[2])
    if letter == "D" and kind == "mm":
        return "+/-", nominal - abs(neg), nominal + pos
    band = (nominal * (1 - abs(neg) / 100), nominal * (1 + pos / 100))
    return "%", min(band), max(band)


def measure(fields, fault):
    """(mode, value, code 0 pass / 1 low / 2 high / 3 no limits) of one test line."""
    if GROUP[fields[0].strip()] not in LAYOUT:
        return "-", 0.0, 0
    try:
        mode, low, high = limits(fields)
    except (ValueError, IndexError, StopIteration, ZeroDivisionError):
        return "-", 0.0, 3
    if low is not None and high is not None:
        value = high + max(abs(high - low), abs(high), 1.0) if fault else (low + high) / 2
    elif low is not None:
        value = low - max(abs(low), 1.0) if fault else low + max(abs(low), 1.0) * 0.1
    else:
        value = high + max(abs(high), 1.0) if fault else high - abs(high) * 0.1
    return mode, value, 1 if low is not None and value < low else 2 if high is not None and value > high else 0


class Tester:
    def __init__(self, fault_file):
        self.fault_file, self.serial = fault_file, "10001"
        self.mode, self.allowed, self.flash = "MAIN", False, {}
        self.receiving, self.program, self.program_text = [], None, ""
        self.commands = self.self_tests = 0
        self.last_run = self.last_self_test = self.key_code = "none"

    def faulty(self, command, silent=False):
        try:
            with open(self.fault_file) as f:
                wanted = [w.strip() for w in f if w.strip()]
        except (OSError, TypeError):
            return False
        if silent:
            return any(w.startswith("!") and command.startswith(w[1:]) for w in wanted)
        return any(w == "*" or command.startswith(w) for w in wanted)

    def answer(self, command):
        self.commands += 1
        if self.faulty(command, silent=True):
            return []
        fault = self.faulty(command)
        name, _, rest = command.partition(",")
        if command in ("$IDN", "*IDN?"):
            version = "1.4.2" if self.mode == "BOOT" else "1.4.60"
            identity = f"AT5600,{self.serial},{version},{self.mode}"
            return ["A_ERROR_E,IDN"] if fault else [("MELLATO," if command == "$IDN" else "") + identity]
        if command == "E_ENABLED_A":
            codes = sorted(GROUP, key=lambda c: (GROUP[c], c))
            return [f"A_ENABLED_E,1,{c}" for c in codes] + [f"A_ENABLED_E,2,{len(codes)}"]
        if command == "E_RQ_CTRL":
            return ["A_STAT,0,0"]
        if name == "E_PROG_A":
            flag, _, line = rest.partition(",")
            if flag == "1":
                self.receiving = []
            self.receiving.append(line)
            return self.check_program(fault) if flag == "2" else []
        if command == "E_RUN":
            return self.run(fault)
        if name == "E_MEAS_TEST_A":
            if fault or not re.match(r"[A-Za-z]\w*$", rest.split(",")[0].strip()):
                return ["A_ERROR_E,MEAS," + ("FAULT" if fault else "NO TEST NAME")]
            return ["A_ACK_MEAS_E"]
        if name == "E_CMEAS_A":
            return self.trial_measurement(rest, fault)
        comp = re.fullmatch(r"E_(MEAS_)?([SOL])COMP_A", command)
        if comp and not (comp.group(1) and comp.group(2) == "L"):
            result = "FAIL" if fault else "PASS" if comp.group(1) or self.program else "NONE"
            return [f"A_{comp.group(2)}COMP_E,2,{result}"]
        if command == "E_SELFTEST_A":
            return self.self_test(fault)
        if name == "E_KEYCODE_A":
            ok = not fault and re.fullmatch(r"[0-9A-Fa-f]{16}", rest.strip().replace("-", "")) is not None
            if ok:
                self.key_code = rest.strip()
            return ["A_KEYCODE_E,2," + ("ACCEPTED" if ok else "REJECTED")]
        if command == "E_DIAG_A":
            return ["A_DIAG_E,2,FAIL,FAULT"] if fault else self.diagnostics()
        return self.firmware(command, fault)

    def check_program(self, fault):
        self.program, self.program_text = None, ""  # a refused program leaves none
        section, tests, first_audit = None, [], False
        for n, line in enumerate(self.receiving, 1):
            text = line.strip()
            if re.fullmatch(r"\[.*\]", text):
                section, first_audit = text, text == "[Audit]"
            elif text and section in ("[Listing]", "[Audit]", "[Diagnostic]"):
                if first_audit:  # the audit interval, not a test
                    first_audit = False
                    continue
                fields = text.split(",")
                if fields[0].strip() not in GROUP:
                    return [f"A_ERROR_E,PROG,{n},UNKNOWN TEST {fields[0].strip()}"]
                tests.append((section, fields))
        general = [fields for section, fields in tests if section == "[Listing]"]
        if fault or not general:
            return ["A_ERROR_E,PROG,0," + ("FAULT" if fault else "NO TESTS")]
        self.program, self.program_text = general, "\n".join(self.receiving)
        return [f"A_ACK_PROG_E,{len(tests)}"]

    def run(self, fault):
        if not self.program:
            return ["A_NO_PROG_E"]
        lines, failed = [], 0
        for n, fields in enumerate(self.program, 1):
            mode, value, code = measure(fields, fault)
            failed += code != 0
            lines.append(f"A_RES_E,0,{n},{fields[0].strip()},{mode},{int(code != 0):02X},{code:04X},"
                         f"{abs(value):.6g},{'-' if value < 0 else '+'}")
        self.last_run = f"{len(self.program) - failed} PASS {failed} FAIL"
        return lines + [f"A_RES_E,2,{0.1 * len(self.program):.2f},{'FAIL' if failed else 'PASS'}"]

    def trial_measurement(self, command, fault):
        fields = [f.strip() for f in command.split(",") if f.strip()]
        numbers = []
        for f in fields[1:]:
            try:
                numbers.append(number(f))
            except ValueError:
                pass
        if not fields or len(numbers) < 2:
            return [f"A_RES_E,0,1,{fields[0] if fields else '-'},0,01,0", "A_RES_E,2,FAIL"]
        value = (abs(numbers[-2] - numbers[-1]) + 1) / 1000 * (numbers[0] if len(numbers) > 2 and numbers[0] else 1)
        return [f"A_RES_E,0,1,{fields[0]},0,00,{value:.6g}", "A_RES_E,2," + ("FAIL" if fault else "PASS")]

    def self_test(self, fault):
        self.self_tests += 1
        lines, failed = [], False
        for step, (name, nominal, tolerance) in enumerate(SELF_TEST, 1):
            deviation = 0.5 if fault and step == 3 else tolerance * ((step + self.self_tests) % 3 - 1) / 2
            value = nominal * (1 + deviation)
            ok = abs(value - nominal) <= nominal * tolerance
            failed |= not ok
            lines.append(f"A_SELFTEST_E,1,{step},{len(SELF_TEST)},{name},{value:.6g},{'PASS' if ok else 'FAIL'}")
        self.last_self_test = "FAIL" if failed else "PASS"
        return lines + ["A_SELFTEST_E,2," + self.last_self_test]

    def diagnostics(self):
        items = [("MODEL", "AT5600"), ("SERIAL", self.serial), ("MODE", self.mode),
                 ("PROGRAM TESTS", len(self.program or [])), ("PROGRAM CRC", crc16(self.program_text.encode())),
                 ("LAST RUN", self.last_run), ("LAST SELF TEST", self.last_self_test),
                 ("KEY CODE", self.key_code), ("FLASH WORDS", len(self.flash)), ("COMMANDS", self.commands)]
        return [f"A_DIAG_E,1,{k},{v}" for k, v in items] + [f"A_DIAG_E,2,PASS,{len(items)}"]

    def firmware(self, command, fault):
        if command in ("HAL:ALLOW 1337", ":HAL:ALLOW 1337"):
            self.allowed = True
            return []
        if command in (":SYS:PC:JMP:BOOT", ":RESET"):
            if command == ":RESET" or self.allowed:
                self.mode = "BOOT" if command != ":RESET" else "MAIN"
            self.allowed = False
            return []
        m = re.fullmatch(r":MEM:FLA:CHK\? (\d+), (\d+)", command)
        if m:
            start, count = int(m.group(1)), int(m.group(2))
            crc = crc16(self.flash.get(a, 0xFFFF) for a in range(start, start + count))
            return [str(crc ^ 1 if fault else crc)]
        m = re.fullmatch(r":MEM:FLASH:ERASE:(EXT|INT):SECT (\d+)", command)
        if m:
            size = 2048 if m.group(1) == "EXT" else 1024
            start = (1048576 if m.group(1) == "EXT" else 0) + int(m.group(2)) * size
            for a in range(start, start + size):
                self.flash.pop(a, None)
            return ["0" if fault else "1"]
        m = re.fullmatch(r":MEM:FLA (\d+), (\d+), ([0-9A-Fa-f]*)", command)
        if m:
            count, start, words = int(m.group(1)), int(m.group(2)), m.group(3)
            if fault or len(words) != 4 * count:
                return ["0"]
            for k in range(count):
                self.flash[start + k] = int(words[4 * k:4 * k + 4], 16)
            return [str(count)]
        return ["A_ERROR_E,UNKNOWN," + command]


def serve(port, tester):
    master, slave = os.openpty()  # the stand-in holds the slave too, so it stays raw and never hangs up
    tty.setraw(slave)
    pts = os.ttyname(slave)
    if os.path.lexists(port):
        if not os.path.islink(port):
            sys.exit(f"{port} exists and is not a link")
        os.remove(port)
    os.symlink(pts, port)

    def stop(*_):
        if os.path.islink(port) and os.readlink(port) == pts:
            os.remove(port)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print(f"tester stand-in: {port} -> {pts}", file=sys.stderr, flush=True)
    pending = b""
    while True:
        pending += os.read(master, 4096)
        while b"\n" in pending:
            line, pending = pending.split(b"\n", 1)
            command = line.decode("utf-8", "replace").strip()
            if not command:
                continue
            answers = tester.answer(command)
            print(f"<- {command[:200]}" + "".join(f"\n-> {a}" for a in answers), file=sys.stderr, flush=True)
            try:
                os.write(master, "".join(a + "\r\n" for a in answers).encode())
            except OSError as e:
                print(f"!! {e}", file=sys.stderr, flush=True)


if __name__ == "__main__":
    args = dict(zip(sys.argv[1::2], sys.argv[2::2]))
    serve(args.get("--port", "/dev/ttyUSB9"), Tester(args.get("--fault-file", os.environ.get("TESTER_STANDIN_FAULT"))))
