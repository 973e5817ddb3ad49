#!/usr/bin/env python3
"""Stand-in for the Vega LoRaWAN server, as the program's ApiWebVega client talks to it: a
websocket server (RFC 6455, text frames, JSON) on 127.0.0.1. Python 3 standard library only.

  python3 stubs/vega/vega_server.py PORT [--login L] [--password P] [--rx "DEVEUI GATEWAY HEX [k=v ...]"]...

PORT 0 takes a free port; the first line printed is "listening 127.0.0.1:<port>".
auth_req with the given login and password (default scada / scada) gets auth_resp with status
true and a new token; any other gets status false. close_auth_req with the session's token ends the
session. Only authorised sessions get rx and console messages. It has no readings of its own:
--rx payloads go to each session right after its authorisation; lines on stdin go to every session:
  rx DEVEUI GATEWAY HEX [fcnt=N port=N rssi=N snr=X dr=S freq=N ack=true appEui=S]
  console TEXT
  quit
When stdin ends it serves on until it is stopped.
"""
import argparse, base64, hashlib, json, os, socket, struct, sys, threading, time

GUID = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"
sessions = {}  # connection -> token of its authorised session
lock = threading.Lock()
fcnt = {}


def log(*a):
    print(*a, flush=True)


def recv_exact(conn, n):
    buf = b""
    while len(buf) < n:
        part = conn.recv(n - len(buf))
        if not part:
            raise ConnectionError("closed")
        buf += part
    return buf


def send_frame(conn, payload, opcode=1):
    n = len(payload)
    head = bytes([0x80 | opcode])
    if n < 126:
        head += bytes([n])
    elif n < 65536:
        head += bytes([126]) + struct.pack(">H", n)
    else:
        head += bytes([127]) + struct.pack(">Q", n)
    with lock:
        conn.sendall(head + payload)


def send_json(conn, obj):
    send_frame(conn, json.dumps(obj).encode())


def read_message(conn):
    """Returns (opcode, payload) of the next whole message; continuation frames are joined."""
    data, first = b"", None
    while True:
        b0, b1 = recv_exact(conn, 2)
        n = b1 & 0x7F
        if n == 126:
            n = struct.unpack(">H", recv_exact(conn, 2))[0]
        elif n == 127:
            n = struct.unpack(">Q", recv_exact(conn, 8))[0]
        mask = recv_exact(conn, 4) if b1 & 0x80 else b"\0\0\0\0"
        part = bytes(c ^ mask[i % 4] for i, c in enumerate(recv_exact(conn, n)))
        op = b0 & 0x0F
        if op >= 8:  # control frames may come between fragments
            if op == 9:
                send_frame(conn, part, 10)
            elif op == 8:
                return 8, part
            continue
        first = first if first is not None else op
        data += part
        if b0 & 0x80:
            return first, data


def handshake(conn):
    req = b""
    while b"\r\n\r\n" not in req:
        part = conn.recv(4096)
        if not part:
            raise ConnectionError("closed")
        req += part
    headers = {}
    for line in req.decode("latin-1").split("\r\n")[1:]:
        if ":" in line:
            k, v = line.split(":", 1)
            headers[k.strip().lower()] = v.strip()
    accept = base64.b64encode(hashlib.sha1((headers["sec-websocket-key"] + GUID).encode()).digest()).decode()
    conn.sendall(("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
                  f"Sec-WebSocket-Accept: {accept}\r\n\r\n").encode())


def make_rx(line):
    """'DEVEUI GATEWAY HEX [k=v ...]' -> rx message; raises ValueError on a bad line."""
    parts = line.split()
    if len(parts) < 3:
        raise ValueError("rx needs DEVEUI GATEWAY HEX")
    dev, gw, data = parts[0], parts[1], bytes.fromhex(parts[2]).hex()
    fcnt[dev] = fcnt.get(dev, -1) + 1
    rx = {"cmd": "rx", "devEui": dev, "appEui": "", "gatewayId": gw, "ts": int(time.time() * 1000),
          "ack": False, "fcnt": fcnt[dev], "port": 2, "data": data, "freq": 868900000,
          "dr": "SF12 BW125", "rssi": -80, "snr": 7.5, "type": "UNCONF_UP"}
    for kv in parts[3:]:
        k, v = kv.split("=", 1)
        old = rx.get(k, "")
        rx[k] = v == "true" if isinstance(old, bool) else type(old)(v)
    fcnt[dev] = rx["fcnt"]
    return rx


def serve(conn, args):
    try:
        handshake(conn)
        while True:
            op, payload = read_message(conn)
            if op == 8:
                send_frame(conn, payload[:2], 8)
                break
            if op != 1:
                continue
            msg = json.loads(payload.decode())
            cmd = msg.get("cmd")
            if cmd == "auth_req":
                ok = msg.get("login") == args.login and msg.get("password") == args.password
                if not ok:
                    sessions.pop(conn, None)
                    send_json(conn, {"cmd": "auth_resp", "status": False, "err_string": "invalid login or password"})
                    log("auth refused", msg.get("login"))
                    continue
                sessions[conn] = os.urandom(16).hex()
                send_json(conn, {"cmd": "auth_resp", "status": True, "token": sessions[conn],
                                 "device_access": "FULL", "command_list": ["auth_req", "close_auth_req"]})
                log("auth ok", msg.get("login"))
                for line in args.rx:
                    send_json(conn, make_rx(line))
            elif cmd == "close_auth_req":
                ok = conn in sessions and msg.get("token") == sessions[conn]
                if ok:
                    del sessions[conn]
                send_json(conn, {"cmd": "close_auth_resp", "status": ok, "err_string": "" if ok else "invalid token"})
                log("close", ok)
            else:
                send_json(conn, {"cmd": str(cmd).replace("_req", "") + "_resp", "status": False,
                                 "err_string": "unsupported command"})
    except (ConnectionError, OSError, KeyError, ValueError) as e:
        log("connection ended:", e)
    finally:
        sessions.pop(conn, None)
        conn.close()


def main():
    p = argparse.ArgumentParser(description="Vega LoRaWAN server stand-in")
    p.add_argument("port", type=int)
    p.add_argument("--login", default="scada")
    p.add_argument("--password", default="scada")
    p.add_argument("--rx", action="append", default=[])
    args = p.parse_args()
    for line in args.rx:
        make_rx(line)  # a bad payload is refused at start
    fcnt.clear()
    srv = socket.create_server(("127.0.0.1", args.port))
    log("listening 127.0.0.1:%d" % srv.getsockname()[1])

    def accept():
        while True:
            conn, _ = srv.accept()
            threading.Thread(target=serve, args=(conn, args), daemon=True).start()
    threading.Thread(target=accept, daemon=True).start()

    for line in sys.stdin:
        cmd, _, rest = line.strip().partition(" ")
        try:
            if cmd == "rx":
                msg = make_rx(rest)
            elif cmd == "console":
                msg = {"cmd": "console", "color": "black", "message": rest}
            elif cmd == "quit":
                return
            else:
                continue
        except ValueError as e:
            log("refused:", e)
            continue
        for conn in list(sessions):
            try:
                send_json(conn, msg)
            except OSError:
                pass
        log("sent", cmd, "to", len(sessions))
    threading.Event().wait()  # stdin ended: serve on until stopped


if __name__ == "__main__":
    main()
