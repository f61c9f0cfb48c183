# Writes one EMF preview page (816 x 1056 px: 8.5 x 11 in at 96 dpi) for the example host's preview input:
# a frame, a coloured title bar, rows of field boxes and the page number drawn in 7-segment strokes.
# usage: python3 mkemf.py out.emf <page number> <title colour RRGGBB> <rows of boxes>
# Each pen or brush is selected right after it is made (libgdiplus plays back only that order).
import struct, sys
W, H = 816, 1056
recs = []
handles = [0]
def rec(t, data): recs.append(struct.pack('<II', t, 8 + len(data)) + data)
def use(t, data):
    handles[0] += 1
    rec(t, struct.pack('<I', handles[0]) + data); rec(37, struct.pack('<I', handles[0]))
def pen(width): use(38, struct.pack('<IiiI', 0, width, 0, 0))
def brush(rrggbb): r, g, b = bytes.fromhex(rrggbb); use(39, struct.pack('<IBBBBI', 0, r, g, b, 0, 0))
def rect(l, t, r, b): rec(86, struct.pack('<iiiiI', l, t, r, b, 4) + struct.pack('<8h', l, t, r, t, r, b, l, b))
def line(x1, y1, x2, y2): rec(27, struct.pack('<ii', x1, y1)); rec(54, struct.pack('<ii', x2, y2))
SEG = {'a': (0,0,1,0), 'b': (1,0,1,1), 'c': (1,1,1,2), 'd': (0,2,1,2), 'e': (0,1,0,2), 'f': (0,0,0,1), 'g': (0,1,1,1)}
DIG = {'0':'abcdef','1':'bc','2':'abged','3':'abgcd','4':'fgbc','5':'afgcd','6':'afgedc','7':'abc','8':'abcdefg','9':'abcfgd'}
out, page, colour, rows = sys.argv[1], sys.argv[2], sys.argv[3], int(sys.argv[4])
pen(2); brush('FFFFFF'); rect(0, 0, W, H); rect(48, 48, W - 48, H - 48)
brush(colour); rect(48, 48, W - 48, 120)
brush('FFFFFF')
for i in range(rows):
    y = 160 + i * 70
    rect(72, y, 380, y + 40); rect(420, y, W - 72, y + 40)
pen(6)
x = W - 100 - 75 * len(page)
for ch in page:
    for sg in DIG[ch]:
        x1, y1, x2, y2 = SEG[sg]
        line(x + x1 * 50, H - 200 + y1 * 50, x + x2 * 50, H - 200 + y2 * 50)
    x += 75
recs.append(struct.pack('<IIIII', 14, 20, 0, 16, 20))  # EMR_EOF
body = b''.join(recs)
hdr = struct.pack('<iiii', 0, 0, W - 1, H - 1) + struct.pack('<iiii', 0, 0, (W - 1) * 2540 // 96, (H - 1) * 2540 // 96) + struct.pack('<IIIIHHIIIiiii',
      0x464D4520, 0x10000, 88 + len(body), len(recs) + 1, handles[0] + 1, 0, 0, 0, 0, 960, 960, 254, 254)
open(out, 'wb').write(struct.pack('<II', 1, 88) + hdr + body)
