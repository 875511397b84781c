#!/usr/bin/env python3
"""Writes the sample GU data files of this stand-in installation folder.

Sample data, not the real GU tables: a few Swiss places with their PLZ6 and
canton, rough road distances, and a plain made-up tariff. The files have the
binary layout that xGUi.OrteLaden, xGUi.TarifeLaden and xGUf.xGU_Dist read.
Run it again after changing a table: python3 make_data.py
"""
import math
import os
import struct

# PLZ6, name, canton, Erschwernisfaktor (its last digit); the dimaID is the position, from 1
PLACES = [
    (100300, "Lausanne", "VD", 1),
    (101100, "Lausanne", "VD", 1),
    (120100, "Genève", "GE", 1),
    (300000, "Bern", "BE", 1),
    (400100, "Basel", "BS", 1),
    (441500, "Lausen", "BL", 1),
    (450000, "Solothurn", "SO", 1),
    (500000, "Aarau", "AG", 1),
    (600000, "Luzern", "LU", 1),
    (700000, "Chur", "GR", 2),
    (750000, "St. Moritz", "GR", 3),
    (800100, "Zürich", "ZH", 1),
    (900000, "St. Gallen", "SG", 1),
]

# Road km between the places, each row to the places before it (rows in PLACES order).
KM = [
    [],
    [3],
    [62, 64],
    [101, 103, 160],
    [200, 202, 250, 100],
    [185, 187, 240, 85, 20],
    [130, 132, 190, 40, 70, 55],
    [170, 172, 230, 80, 55, 40, 45],
    [210, 212, 270, 110, 100, 85, 80, 50],
    [330, 332, 390, 240, 200, 185, 200, 150, 140],
    [410, 412, 460, 310, 285, 270, 285, 235, 220, 85],
    [225, 227, 280, 125, 85, 70, 85, 45, 50, 120, 200],
    [300, 302, 360, 205, 165, 150, 165, 120, 125, 95, 175, 85],
]

# Weight classes as xGUv.gewichtsklassen (start kg of each class).
CLASS_START = [100, 500, 1000, 1500, 2000, 3000, 4000, 5000, 7500, 10000, 15000, 20000, 24000]
KM_STEPS = range(30, 501, 10)


def rate(weight_class, km):
    """CHF per 100 kg, times 100: rises with the distance, falls with the weight class."""
    return round((900 + 6 * km) * (100 - 5 * weight_class) / 100)


def limit_weight(weight_class, km):
    """From this weight on, the next class's start weight at its rate costs less."""
    if weight_class == len(CLASS_START) - 1:
        return CLASS_START[-1] + 1
    nxt = weight_class + 1
    return math.ceil(CLASS_START[nxt] * rate(nxt, km) / rate(weight_class, km))


def name_bytes(name):
    return bytes(ord(c) - 8 for c in name) + b"\x01"


def write(path, data):
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), path), "wb") as f:
        f.write(data)


ol = bytearray(4)
kt = bytearray(8)
for dima_id, (plz6, name, canton, efakt) in enumerate(PLACES, start=1):
    ol += b"\x00" + name_bytes(name) + name_bytes(name)
    ol += struct.pack("<IH", plz6 * 1000 + efakt, dima_id)
    kt += bytes([ord(canton[1]) + 16, 0, ord(canton[0]) - 16, 0])

tt = bytearray(8)
for weight_class in range(len(CLASS_START)):
    for km in KM_STEPS:
        factor, limit = rate(weight_class, km), limit_weight(weight_class, km)
        tt += bytes([limit % 256, factor // 256 + 50, limit // 256 + 150, factor % 256])

dm = bytearray()
for q in range(2, len(PLACES) + 1):
    for z in range(1, q):
        dm += struct.pack("<H", KM[q - 1][z - 1])

write("dw_ol.bt1", ol)
write("dw_kt27.bt1", kt)
write("dw_tt27.bt1", tt)
write("dw_dm.bt1", dm)
