#!/usr/bin/env python3
"""Writes stubs/data, a small hand-made stand-in for the data provider's folder.

Run from the repository root: python3 stubs/make_data.py
Standard library only, no randomness and fixed dates, so every run writes the same bytes.

Meetings: Randwick (RAN) and Flemington (FLE) on Sat 5 Dec 2026, Eagle Farm (EAG) on Sat 12 Dec
2026. Each has two races of five runners; Quiet Lantern (Randwick race 1, tab 4) is scratched.
Silver Comet, Harbour Echo and Velvet Tempest ran at Randwick on 5 Dec and run again at Eagle
Farm, whose form file holds only that start, so the loader walks back into RAN1205F.DBF for the
older ones. Northern Ember and Copper Sovereign (Randwick race 2) met at Rosehill on 21 Nov race 6.
"""
import datetime
import os
import struct

OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data')
STAMP = datetime.date(2026, 12, 12)  # "last update" written into every DBF header
D = datetime.date

# Track name -> (second name used in form lines, code, state). Must agree with Horse/Data/Tracks.csv.
TRACKS = {
    'Randwick': ('Royal Randwick', 'RAN', 'NSW'),
    'Rosehill': ('Rosehill Gardens', 'ROS', 'NSW'),
    'Warwick Farm': ('Warwick Farm', 'WFM', 'NSW'),
    'Flemington': ('Flemington', 'FLE', 'VIC'),
    'Caulfield': ('Caulfield', 'CAU', 'VIC'),
    'Moonee Valley': ('Moonee Valley', 'MVL', 'VIC'),
    'Sandown': ('Sandown Hillside', 'SAN', 'VIC'),
    'Eagle Farm': ('Eagle Farm', 'EAG', 'QLD'),
    'Doomben': ('Doomben', 'DMB', 'QLD'),
    'Gold Coast': ('Gold Coast', 'GCST', 'QLD'),
    'Ellerslie': ('Ellerslie', 'ELL', 'NZ'),
}

# Class short name (form lines) -> full name (race files). Must agree with Classes.csv.
CLASSES = {'MDN': 'Maiden', 'CL1': 'Class 1', 'CL3': 'Class 3', 'BM64': 'Benchmark 64',
           'BM72': 'Benchmark 72', 'BM78': 'Benchmark 78'}
RACE_STRENGTH = {'MDN': 62.0, 'CL1': 65.0, 'CL3': 72.0, 'BM64': 70.0, 'BM72': 76.0, 'BM78': 80.0}

# name: city, age, sex, colour, (sire, dam, dam's sire), trainer, trainer's location,
#       prior record before the form lines below (starts, wins, seconds, thirds, stakes)
HORSES = {
    'Silver Comet': ('', 3, 'g', 'b', ('Comet Trail', 'Silver Lining', 'Grey Harbour'), 'G Halloran', 'Randwick', (0, 0, 0, 0, 0)),
    'Harbour Echo': ('', 3, 'f', 'ch', ('Echo Point', 'Harbour Lights', 'Sea Captain'), 'D Pryce', 'Rosehill', (0, 0, 0, 0, 0)),
    'Kestrel Rise': ('NZ', 3, 'c', 'br', ('Southern Flyer (NZ)', 'Kestrel Bay', 'Mount Tasman (NZ)'), 'G Halloran', 'Randwick', (0, 0, 0, 0, 0)),
    'Quiet Lantern': ('', 3, 'g', 'gr', ('Lamplighter', 'Quiet Evening', 'Night Watch'), 'B J Mercer', 'Warwick Farm', (0, 0, 0, 0, 0)),
    'Bramble Gold': ('', 3, 'f', 'b', ('Golden Harvest', 'Bramble Lane', 'Hedgerow'), 'D Pryce', 'Rosehill', (0, 0, 0, 0, 0)),
    'Northern Ember': ('', 5, 'g', 'b', ('Ember Star', 'Northern Belle', 'Polar Express'), 'G Halloran', 'Randwick', (9, 2, 2, 1, 168000)),
    'Copper Sovereign': ('', 4, 'g', 'ch', ('Sovereign Lad', 'Copper Penny', 'Mint Condition'), 'B J Mercer', 'Warwick Farm', (7, 1, 2, 1, 98000)),
    'Velvet Tempest': ('', 4, 'm', 'br', ('Tempest Road', 'Velvet Glove', 'Iron Hand'), 'D Pryce', 'Rosehill', (8, 2, 1, 2, 142000)),
    'Misty Harbour': ('', 6, 'g', 'gr', ('Harbour Master', 'Misty Morning', 'Dawn Chorus'), "N O'Driscoll", 'Randwick', (18, 3, 3, 4, 265000)),
    'Ironbark Lad': ('', 5, 'g', 'b', ('Ironbark', 'Bush Lass', 'Outback Star'), 'B J Mercer', 'Warwick Farm', (11, 2, 1, 2, 131000)),
    'Amber Quest': ('', 4, 'm', 'ch', ('Questing Knight', 'Amber Glow', 'Sunset Strip'), 'M Ashdown', 'Flemington', (4, 1, 0, 1, 41000)),
    'Falcon Ridge': ('', 4, 'g', 'b', ('Falconer', 'Ridge Runner', 'High Country'), 'R & S Quill', 'Caulfield', (3, 0, 1, 0, 18000)),
    'Dusty Meadow': ('', 5, 'm', 'b', ('Meadowlark', 'Dusty Road', 'Country Lane'), 'M Ashdown', 'Flemington', (9, 1, 2, 2, 64000)),
    'Polar Monarch': ('GB', 4, 'h', 'gr', ('Monarch Bay (GB)', 'Polar Light', 'Arctic Fox (GB)'), 'R & S Quill', 'Caulfield', (3, 0, 0, 1, 12000)),
    'Sable Whisper': ('', 3, 'f', 'bl', ('Whispering Pines', 'Sable Coat', 'Dark Ranger'), 'M Ashdown', 'Flemington', (0, 0, 0, 0, 0)),
    'Jet Harmony': ('', 5, 'g', 'b', ('Jet Stream', 'Harmony Hall', 'Choir Master'), 'R & S Quill', 'Caulfield', (12, 2, 3, 1, 121000)),
    'Gilded Stream': ('', 4, 'm', 'ch', ('Gilded Age', 'Mountain Stream', 'Snow River'), 'M Ashdown', 'Flemington', (6, 1, 1, 1, 70000)),
    'Rustic Charm': ('', 6, 'g', 'br', ('Charmer', 'Rustic Gate', 'Farmhand'), 'P Vella', 'Moonee Valley', (21, 3, 2, 4, 188000)),
    'Ocean Verse': ('', 5, 'm', 'b', ('Poet Laureate', 'Ocean Spray', 'Tidal Wave'), 'P Vella', 'Moonee Valley', (10, 1, 2, 2, 86000)),
    'Lunar Regent': ('', 4, 'g', 'gr', ('Regent Street', 'Lunar Eclipse', 'Star Gazer'), 'R & S Quill', 'Caulfield', (5, 1, 1, 0, 52000)),
    'Tropic Dancer': ('', 4, 'g', 'b', ('Tropical Storm', 'Dancing Queen', 'Ballroom'), 'K Farrelly', 'Eagle Farm', (6, 1, 1, 1, 58000)),
    'Mango Ridge': ('', 5, 'g', 'ch', ('Ridgeline', 'Mango Tree', 'Orchard King'), 'K Farrelly', 'Eagle Farm', (14, 2, 2, 3, 112000)),
    'Coral Baron': ('', 4, 'g', 'br', ('Baron Red', 'Coral Sea', 'Reef Diver'), 'W Tully', 'Doomben', (4, 0, 1, 1, 26000)),
    'Sunbird Lane': ('', 5, 'm', 'b', ('Sunbird', 'Garden Lane', 'Rose Arbour'), 'W Tully', 'Doomben', (13, 2, 2, 2, 139000)),
    'Jacaranda Belle': ('', 4, 'f', 'ch', ('Purple Haze', 'Jacaranda Queen', 'Spring Bloom'), 'K Farrelly', 'Eagle Farm', (7, 1, 1, 2, 77000)),
    'Storm Petrel': ('NZ', 5, 'g', 'gr', ('Petrel Point (NZ)', 'Storm Cloud', 'Thunder Bay (NZ)'), 'W Tully', 'Doomben', (12, 2, 2, 1, 124000)),
    'River Sprite': ('', 4, 'm', 'bl', ('Water Sprite', 'River Bend', 'Fish River'), 'K Farrelly', 'Eagle Farm', (8, 1, 2, 1, 91000)),
}

FILLERS = ['Proud Mariner', 'Tin Soldier', 'Autumn Ridge', 'Blue Lagoon', 'Desert Fox', 'Marble Arch',
           'Paper Tiger', 'Red Kite', 'Salt Flat', 'Tall Timber', 'Wild Clover', 'Yellow Brick',
           'Granite Peak', 'Honey Trap', 'Lucky Penny', 'Night Owl']

# Past races: key -> (date, track name, race no, distance, class short name, going, starters,
#                     {horse: finishing position})
PAST = {
    'RAN1205R1': (D(2026, 12, 5), 'Randwick', 1, 1200, 'MDN', 'Good 4', 4,
                  {'Silver Comet': 1, 'Kestrel Rise': 2, 'Harbour Echo': 3, 'Bramble Gold': 4}),
    'RAN1205R2': (D(2026, 12, 5), 'Randwick', 2, 1400, 'BM78', 'Good 4', 5,
                  {'Northern Ember': 1, 'Velvet Tempest': 2, 'Ironbark Lad': 3, 'Copper Sovereign': 4, 'Misty Harbour': 5}),
    'ROS1114R1': (D(2026, 11, 14), 'Rosehill', 1, 1100, 'MDN', 'Good 4', 10, {'Silver Comet': 2}),
    'WFM1028R2': (D(2026, 10, 28), 'Warwick Farm', 2, 1000, 'MDN', 'Good 3', 9, {'Silver Comet': 4}),
    'ROS1031R3': (D(2026, 10, 31), 'Rosehill', 3, 1100, 'MDN', 'Soft 5', 11, {'Harbour Echo': 3}),
    'WFM1014R1': (D(2026, 10, 14), 'Warwick Farm', 1, 1200, 'MDN', 'Good 4', 8, {'Harbour Echo': 5}),
    'RAN1107R1': (D(2026, 11, 7), 'Randwick', 1, 1200, 'MDN', 'Good 3', 12, {'Kestrel Rise': 4}),
    'ELL1010R2': (D(2026, 10, 10), 'Ellerslie', 2, 1200, 'MDN', 'Soft 6', 10, {'Kestrel Rise': 2}),
    'WFM1118R1': (D(2026, 11, 18), 'Warwick Farm', 1, 1200, 'MDN', 'Good 4', 10, {'Quiet Lantern': 6}),
    'ROS1017R2': (D(2026, 10, 17), 'Rosehill', 2, 1100, 'MDN', 'Good 4', 9, {'Quiet Lantern': 5}),
    'WFM1118R2': (D(2026, 11, 18), 'Warwick Farm', 2, 1200, 'MDN', 'Good 4', 11, {'Bramble Gold': 2}),
    'RAN1003R1': (D(2026, 10, 3), 'Randwick', 1, 1100, 'MDN', 'Good 3', 12, {'Bramble Gold': 7}),
    'ROS1121R6': (D(2026, 11, 21), 'Rosehill', 6, 1400, 'BM78', 'Good 4', 12,
                  {'Northern Ember': 1, 'Copper Sovereign': 3}),
    'RAN1024R5': (D(2026, 10, 24), 'Randwick', 5, 1300, 'BM78', 'Good 3', 10, {'Northern Ember': 3}),
    'ROS0822R4': (D(2026, 8, 22), 'Rosehill', 4, 1200, 'BM72', 'Soft 6', 11, {'Northern Ember': 1}),
    'WFM1104R5': (D(2026, 11, 4), 'Warwick Farm', 5, 1400, 'BM72', 'Good 4', 9, {'Copper Sovereign': 1}),
    'RAN1017R4': (D(2026, 10, 17), 'Randwick', 4, 1200, 'BM72', 'Good 4', 12, {'Copper Sovereign': 5}),
    'RAN1107R6': (D(2026, 11, 7), 'Randwick', 6, 1400, 'BM78', 'Good 3', 11, {'Velvet Tempest': 2}),
    'ROS1010R5': (D(2026, 10, 10), 'Rosehill', 5, 1300, 'BM72', 'Good 4', 10, {'Velvet Tempest': 1}),
    'ROS0919R3': (D(2026, 9, 19), 'Rosehill', 3, 1200, 'BM72', 'Soft 5', 12, {'Velvet Tempest': 4}),
    'ROS1114R7': (D(2026, 11, 14), 'Rosehill', 7, 1500, 'BM78', 'Good 4', 12, {'Misty Harbour': 6}),
    'RAN1024R7': (D(2026, 10, 24), 'Randwick', 7, 1600, 'BM78', 'Good 3', 11, {'Misty Harbour': 4}),
    'RAN1003R6': (D(2026, 10, 3), 'Randwick', 6, 1400, 'BM78', 'Good 3', 12, {'Misty Harbour': 2}),
    'WFM1125R6': (D(2026, 11, 25), 'Warwick Farm', 6, 1400, 'BM72', 'Good 4', 10, {'Ironbark Lad': 2}),
    'ROS0912R5': (D(2026, 9, 12), 'Rosehill', 5, 1200, 'BM72', 'Good 4', 12, {'Ironbark Lad': 8}),
    'RAN0829R4': (D(2026, 8, 29), 'Randwick', 4, 1100, 'BM72', 'Soft 7', 9, {'Ironbark Lad': 3}),
    'CAU1121R2': (D(2026, 11, 21), 'Caulfield', 2, 1100, 'CL1', 'Good 4', 10, {'Amber Quest': 2}),
    'MVL1030R1': (D(2026, 10, 30), 'Moonee Valley', 1, 1000, 'CL1', 'Good 4', 9, {'Amber Quest': 3}),
    'FLE1107R2': (D(2026, 11, 7), 'Flemington', 2, 1200, 'CL1', 'Good 4', 12, {'Falcon Ridge': 4}),
    'SAN1021R3': (D(2026, 10, 21), 'Sandown', 3, 1200, 'MDN', 'Good 4', 10, {'Falcon Ridge': 1}),
    'MVL1113R2': (D(2026, 11, 13), 'Moonee Valley', 2, 1000, 'CL1', 'Good 3', 10, {'Dusty Meadow': 5}),
    'CAU1017R1': (D(2026, 10, 17), 'Caulfield', 1, 1100, 'CL1', 'Soft 5', 11, {'Dusty Meadow': 3}),
    'CAU1121R3': (D(2026, 11, 21), 'Caulfield', 3, 1200, 'CL1', 'Good 4', 12, {'Polar Monarch': 6}),
    'FLE1031R1': (D(2026, 10, 31), 'Flemington', 1, 1200, 'MDN', 'Good 3', 14, {'Polar Monarch': 1}),
    'SAN1125R2': (D(2026, 11, 25), 'Sandown', 2, 1100, 'MDN', 'Good 4', 10, {'Sable Whisper': 1}),
    'MVL1106R1': (D(2026, 11, 6), 'Moonee Valley', 1, 1000, 'MDN', 'Good 4', 9, {'Sable Whisper': 3}),
    'FLE1114R5': (D(2026, 11, 14), 'Flemington', 5, 1600, 'BM64', 'Good 4', 12, {'Jet Harmony': 1}),
    'CAU1024R6': (D(2026, 10, 24), 'Caulfield', 6, 1400, 'BM64', 'Good 4', 12, {'Jet Harmony': 4}),
    'SAN0909R5': (D(2026, 9, 9), 'Sandown', 5, 1300, 'BM64', 'Soft 5', 10, {'Jet Harmony': 2}),
    'CAU1128R5': (D(2026, 11, 28), 'Caulfield', 5, 1400, 'BM64', 'Good 4', 11, {'Gilded Stream': 2}),
    'MVL1106R6': (D(2026, 11, 6), 'Moonee Valley', 6, 1500, 'BM64', 'Good 4', 10, {'Gilded Stream': 3}),
    'SAN1118R6': (D(2026, 11, 18), 'Sandown', 6, 1600, 'BM64', 'Good 4', 12, {'Rustic Charm': 3}),
    'FLE1017R5': (D(2026, 10, 17), 'Flemington', 5, 1400, 'BM64', 'Good 3', 13, {'Rustic Charm': 7}),
    'MVL1120R4': (D(2026, 11, 20), 'Moonee Valley', 4, 1600, 'BM64', 'Good 4', 10, {'Ocean Verse': 4}),
    'CAU1031R6': (D(2026, 10, 31), 'Caulfield', 6, 1400, 'BM64', 'Good 4', 12, {'Ocean Verse': 1}),
    'MVL1120R5': (D(2026, 11, 20), 'Moonee Valley', 5, 1500, 'BM64', 'Good 4', 11, {'Lunar Regent': 2}),
    'SAN1028R4': (D(2026, 10, 28), 'Sandown', 4, 1300, 'CL1', 'Good 4', 9, {'Lunar Regent': 1}),
    'DMB1128R3': (D(2026, 11, 28), 'Doomben', 3, 1200, 'CL3', 'Good 4', 10, {'Tropic Dancer': 3}),
    'GCST1107R4': (D(2026, 11, 7), 'Gold Coast', 4, 1100, 'CL3', 'Good 4', 11, {'Tropic Dancer': 1}),
    'EAG1121R2': (D(2026, 11, 21), 'Eagle Farm', 2, 1200, 'CL3', 'Good 4', 12, {'Mango Ridge': 4}),
    'DMB1031R2': (D(2026, 10, 31), 'Doomben', 2, 1350, 'CL3', 'Soft 5', 10, {'Mango Ridge': 2}),
    'GCST1010R5': (D(2026, 10, 10), 'Gold Coast', 5, 1200, 'CL3', 'Good 4', 12, {'Mango Ridge': 6}),
    'DMB1128R4': (D(2026, 11, 28), 'Doomben', 4, 1200, 'CL3', 'Good 4', 9, {'Coral Baron': 2}),
    'EAG1107R1': (D(2026, 11, 7), 'Eagle Farm', 1, 1200, 'MDN', 'Good 4', 11, {'Coral Baron': 1}),
    'EAG1121R6': (D(2026, 11, 21), 'Eagle Farm', 6, 1400, 'BM72', 'Good 4', 12, {'Sunbird Lane': 1}),
    'DMB1104R6': (D(2026, 11, 4), 'Doomben', 6, 1350, 'BM72', 'Good 4', 10, {'Sunbird Lane': 3}),
    'DMB1128R6': (D(2026, 11, 28), 'Doomben', 6, 1350, 'BM72', 'Good 4', 11, {'Jacaranda Belle': 4}),
    'GCST1114R6': (D(2026, 11, 14), 'Gold Coast', 6, 1400, 'BM72', 'Good 4', 12, {'Jacaranda Belle': 2}),
    'GCST1128R7': (D(2026, 11, 28), 'Gold Coast', 7, 1400, 'BM72', 'Good 4', 12, {'Storm Petrel': 5}),
    'DMB0905R5': (D(2026, 9, 5), 'Doomben', 5, 1200, 'BM72', 'Good 4', 10, {'Storm Petrel': 1}),
    'EAG1121R5': (D(2026, 11, 21), 'Eagle Farm', 5, 1400, 'BM72', 'Good 4', 11, {'River Sprite': 3}),
    'DMB1024R7': (D(2026, 10, 24), 'Doomben', 7, 1350, 'BM72', 'Good 4', 10, {'River Sprite': 2}),
}

# Meetings: (date, code, track, state, going, races). A race: (number, name, distance, time,
# class short name, prize, age, sex, limit, scratched tabs, result tabs 1st-4th, dividends
# (win, quinella, exacta, trifecta, place 1-3, first four), runners). A runner: (tab, horse,
# barrier, jockey, weight, allowance, form-file race keys newest first).
NO_DIVS = (0, 0, 0, 0, 0, 0, 0, 0)
MEETINGS = [
    (D(2026, 12, 5), 'RAN', 'Randwick', 'NSW', 'Good 4', [
        (1, 'Harbourside Maiden Plate', 1200, '12:40', 'MDN', 50000, '3YO', '', 0, [4], [1, 3, 2, 5],
         (3.8, 9.6, 17.4, 36.2, 1.7, 2.6, 2.9, 0), [
             (1, 'Silver Comet', 3, 'A Bennett', 57.0, 0, ['ROS1114R1', 'WFM1028R2']),
             (2, 'Harbour Echo', 1, "S O'Leary", 55.0, 2, ['ROS1031R3', 'WFM1014R1']),
             (3, 'Kestrel Rise', 5, 'K Doyle', 57.0, 0, ['RAN1107R1', 'ELL1010R2']),
             (4, 'Quiet Lantern', 2, 'M Rourke', 57.0, 0, ['WFM1118R1', 'ROS1017R2']),
             (5, 'Bramble Gold', 4, 'T. Kowalski', 55.0, 0, ['WFM1118R2', 'RAN1003R1'])]),
        (2, 'Coogee Bay Handicap', 1400, '13:15', 'BM78', 75000, '3YO+', '', 54, [], [1, 3, 5, 2],
         (4.4, 11.8, 23.5, 61.0, 1.9, 2.4, 3.1, 140.5), [
             (1, 'Northern Ember', 2, 'K Doyle', 59.0, 0, ['ROS1121R6', 'RAN1024R5', 'ROS0822R4']),
             (2, 'Copper Sovereign', 6, 'M Rourke', 57.5, 0, ['ROS1121R6', 'WFM1104R5', 'RAN1017R4']),
             (3, 'Velvet Tempest', 1, 'T. Kowalski', 56.0, 0, ['RAN1107R6', 'ROS1010R5', 'ROS0919R3']),
             (4, 'Misty Harbour', 4, "S O'Leary", 55.0, 2, ['ROS1114R7', 'RAN1024R7', 'RAN1003R6']),
             (5, 'Ironbark Lad', 3, 'J Whitmore', 54.5, 0, ['WFM1125R6', 'ROS0912R5', 'RAN0829R4'])]),
    ]),
    (D(2026, 12, 5), 'FLE', 'Flemington', 'VIC', 'Good 3', [
        (1, 'Yarra Glen Plate', 1100, '12:25', 'CL1', 45000, '3YO+', '', 0, [], [2, 1, 5, 4],
         (5.2, 12.4, 26.0, 88.3, 2.1, 1.8, 4.0, 210.7), [
             (1, 'Amber Quest', 4, 'L Fenwick', 57.0, 0, ['CAU1121R2', 'MVL1030R1']),
             (2, 'Falcon Ridge', 2, 'C Price', 58.5, 0, ['FLE1107R2', 'SAN1021R3']),
             (3, 'Dusty Meadow', 5, 'E Marsh', 56.0, 1.5, ['MVL1113R2', 'CAU1017R1']),
             (4, 'Polar Monarch', 1, 'R Tanaka', 58.5, 0, ['CAU1121R3', 'FLE1031R1']),
             (5, 'Sable Whisper', 3, 'H Lowe', 54.0, 0, ['SAN1125R2', 'MVL1106R1'])]),
        (2, 'Maribyrnong Handicap', 1600, '13:00', 'BM64', 50000, '3YO+', '', 54, [], [2, 1, 5, 4],
         (6.0, 14.2, 30.6, 97.1, 2.2, 2.0, 3.4, 260.3), [
             (1, 'Jet Harmony', 3, 'C Price', 59.0, 0, ['FLE1114R5', 'CAU1024R6', 'SAN0909R5']),
             (2, 'Gilded Stream', 1, 'L Fenwick', 57.0, 0, ['CAU1128R5', 'MVL1106R6']),
             (3, 'Rustic Charm', 5, 'H Lowe', 56.0, 0, ['SAN1118R6', 'FLE1017R5']),
             (4, 'Ocean Verse', 2, 'E Marsh', 55.5, 1.5, ['MVL1120R4', 'CAU1031R6']),
             (5, 'Lunar Regent', 4, 'R Tanaka', 54.0, 0, ['MVL1120R5', 'SAN1028R4'])]),
    ]),
    (D(2026, 12, 12), 'EAG', 'Eagle Farm', 'QLD', 'Soft 5', [
        (1, 'Ascot Plate', 1200, '12:10', 'CL3', 40000, '3YO+', '', 0, [], [0, 0, 0, 0], NO_DIVS, [
            (1, 'Silver Comet', 2, 'A Bennett', 57.0, 0, ['RAN1205R1']),
            (2, 'Harbour Echo', 4, "S O'Leary", 55.0, 2, ['RAN1205R1']),
            (3, 'Tropic Dancer', 1, 'E Marsh', 58.0, 0, ['DMB1128R3', 'GCST1107R4']),
            (4, 'Mango Ridge', 5, 'R Tanaka', 58.5, 0, ['EAG1121R2', 'DMB1031R2', 'GCST1010R5']),
            (5, 'Coral Baron', 3, 'P Quinlan', 56.5, 0, ['DMB1128R4', 'EAG1107R1'])]),
        (2, 'Hamilton Handicap', 1400, '12:45', 'BM72', 50000, '3YO+', '', 54, [], [0, 0, 0, 0], NO_DIVS, [
            (1, 'Velvet Tempest', 3, 'T. Kowalski', 57.5, 0, ['RAN1205R2']),
            (2, 'Sunbird Lane', 5, 'P Quinlan', 58.0, 0, ['EAG1121R6', 'DMB1104R6']),
            (3, 'Jacaranda Belle', 1, 'R Tanaka', 56.0, 0, ['DMB1128R6', 'GCST1114R6']),
            (4, 'Storm Petrel', 2, 'H Lowe', 55.5, 0, ['GCST1128R7', 'DMB0905R5']),
            (5, 'River Sprite', 4, 'A Bennett', 54.0, 0, ['EAG1121R5', 'DMB1024R7'])]),
    ]),
]

# Average base figures by (date, track name, race no): the 5 Dec races and a few older ones.
AVBASE = [
    (D(2026, 12, 5), 'Randwick', 1, 62), (D(2026, 12, 5), 'Randwick', 2, 80),
    (D(2026, 12, 5), 'Flemington', 1, 66), (D(2026, 12, 5), 'Flemington', 2, 70),
    (D(2026, 11, 21), 'Rosehill', 6, 79), (D(2026, 11, 21), 'Caulfield', 2, 64),
    (D(2026, 11, 28), 'Doomben', 3, 71), (D(2026, 11, 14), 'Flemington', 5, 69),
]
AVBASE_BY_RACE = {(d, t, r): v for d, t, r, v in AVBASE}

JOCKEY_CHANGES = [  # (track, race, tab, horse, new jockey, old jockey)
    ('Randwick', 2, 5, 'Ironbark Lad', 'J Whitmore', 'K Doyle'),
    ('Eagle Farm', 1, 3, 'Tropic Dancer', 'E Marsh', 'P Quinlan'),
]

# Opening and starting prices of the 5 Dec Randwick starts seen in Eagle Farm's form file, to agree
# with that meeting's win dividend.
PRICES_AT_SAMPLE_MEETINGS = {'Silver Comet': ('3/1', '14/5F'), 'Harbour Echo': ('9/2', '5/1'),
                             'Velvet Tempest': ('7/2', '4/1')}

MARGINS = [0, 0.8, 1.5, 2.3, 3.0, 4.2, 5.5, 6.8, 8.0, 9.5, 11.0, 12.5, 14.0, 16.0]
ODDS = ['5/2', '3/1', '7/2', '4/1', '9/2', '5/1', '6/1', '8/1', '10/1', '12/1', '15/1', '20/1']


def score(text):
    """A fixed number from a string, used to vary hand-made figures deterministically."""
    value = 0
    for c in text:
        value = (value * 131 + ord(c)) % 1000003
    return value


def runner_at(date, track, rno, horse):
    """The sample meeting's runner entry (tab, barrier, jockey, weight, allowance) of a horse in a
    race of MEETINGS, or None for other past races."""
    for meeting in MEETINGS:
        if meeting[0] == date and meeting[2] == track:
            for race in meeting[5]:
                if race[0] == rno:
                    for runner in race[12]:
                        if runner[1] == horse:
                            return runner[0], runner[2], runner[3], runner[4], runner[5]
    return None


# ---------------------------------------------------------------- DBF writing

def dbf_bytes(fields, rows):
    """fields: (name, type, length, decimals); rows: dicts. A C field named COMMENT is written 300
    bytes wide whatever its given length: the reader always takes 300 bytes for it, so its
    descriptor holds 300 & 0xFF in the length byte and 300 >> 8 in the decimal-count byte."""
    specs = []
    for name, ftype, length, dec in fields:
        assert len(name) <= 10
        if ftype == 'C' and name == 'COMMENT':
            length, dec = 300, 0
        specs.append((name, ftype, length, dec))
    header_len = 32 + 32 * len(specs) + 1
    record_len = 1 + sum(s[2] for s in specs)
    out = bytearray(struct.pack('<BBBBIHH20x', 0x03, STAMP.year - 1900, STAMP.month, STAMP.day,
                                len(rows), header_len, record_len))
    for name, ftype, length, dec in specs:
        if ftype == 'C' and length > 255:
            len_byte, dec_byte = length & 0xFF, length >> 8
        else:
            len_byte, dec_byte = length, dec
        out += name.encode('ascii').ljust(11, b'\0') + ftype.encode('ascii') + b'\0' * 4
        out += bytes([len_byte, dec_byte]) + b'\0' * 14
    out += b'\x0d'
    for row in rows:
        rec = bytearray(b' ')
        for name, ftype, length, dec in specs:
            value = row.get(name)
            if ftype == 'C':
                text = '' if value is None else str(value)
                assert len(text) <= length, (name, text)
                cell = text.ljust(length)
            elif ftype == 'N':
                value = 0 if value is None else value
                cell = ('%.*f' % (dec, value) if dec else '%d' % value).rjust(length)
                assert len(cell) == length, (name, value)
            elif ftype == 'D':
                cell = value.strftime('%Y%m%d') if value else ' ' * 8
            else:
                raise ValueError(ftype)
            rec += cell.encode('ascii')
        assert len(rec) == record_len
        out += rec
    out += b'\x1a'
    return bytes(out)


def write(name, data):
    if isinstance(data, str):
        data = data.encode('ascii')
    with open(os.path.join(OUT, name), 'wb') as f:
        f.write(data)


def write_dbf(name, fields, rows):
    write(name, dbf_bytes(fields, rows))


# ---------------------------------------------------------------- derived figures

def winner_time(dist, going):
    extra = {'Good': 0.0, 'Soft': 1.4, 'Heavy': 3.2}[going.split()[0]]
    return round(dist * 0.0585 + (dist - 1000) * 0.0004 + extra, 2)


def field_of(key):
    """The finishing order of a past race: its sample horses at their positions, fillers elsewhere."""
    date, track, rno, dist, cls, going, starters, placings = PAST[key]
    by_pos = {pos: horse for horse, pos in placings.items()}
    offset = score(key) % len(FILLERS)
    order, f = [], 0
    for pos in range(1, starters + 1):
        if pos in by_pos:
            order.append(by_pos[pos])
        else:
            order.append(FILLERS[(offset + f) % len(FILLERS)])
            f += 1
    return order


def prize_of(key):
    cls = PAST[key][4]
    return {'MDN': 35000, 'CL1': 35000, 'CL3': 40000, 'BM64': 45000, 'BM72': 50000, 'BM78': 75000}[cls]


def prize_won(prize, fin):
    share = {1: 0.6, 2: 0.2, 3: 0.1, 4: 0.05, 5: 0.03}.get(fin, 0)
    return round(prize * share)


def form_line(key, horse, jockey_default, allowance):
    """One row of a form-line (F) file: the horse's start in past race key."""
    date, track, rno, dist, cls, going, starters, placings = PAST[key]
    fin = placings[horse]
    order = field_of(key)
    s = score(key + horse)
    wtime = winner_time(dist, going)
    marg = -0.8 if fin == 1 else MARGINS[fin - 1]
    handicap = cls.startswith('BM')
    prize = prize_of(key)
    settled = 1 + s % starters
    rs = RACE_STRENGTH[cls] + (s % 7) - 3
    op = ODDS[(s // 3) % len(ODDS)]
    sp = ODDS[max(0, (s // 3) % len(ODDS) - (2 if fin <= 2 else -1)) % len(ODDS)]
    if fin == 1 and s % 2 == 0:
        sp += 'F'
    wgt = 54.0 + (s % 9) * 0.5
    tab, barrier = 1 + (s // 11) % starters, 1 + (s // 7) % starters
    entry = runner_at(date, track, rno, horse)
    if entry:
        tab, barrier, jockey_default, wgt, allowance = entry
        op, sp = PRICES_AT_SAMPLE_MEETINGS.get(horse, (op, sp))
    others = [(i + 1, other) for i, other in enumerate(order) if other != horse][:3]
    row = {
        'HORSE': horse, 'FIN': fin, 'STR': starters, 'MARG': marg, 'RS': rs,
        'DV': round(99.0 + (s % 30) / 10.0, 1), 'SR': 95 + (s % 20) - fin,
        'DATE': date, 'TRACK': TRACKS[track][0], 'M': 'P' if track == 'Gold Coast' else 'M',
        'RACENUMBER': rno, 'PRIZE': prize, 'PRWIN': prize_won(prize, fin),
        'EVENT': '%s %s' % (track, 'Handicap' if handicap else 'Plate'), 'CLASS': cls,
        'AGE': '3YO' if cls == 'MDN' else '3YO+', 'REST': 'HCP' if handicap else 'SW', 'G': going,
        'DISTANCE': dist, 'TIME': round(wtime + (0 if fin == 1 else marg * 0.17), 2), 'SDIST': 600,
        'STIME': round(34.2 + (s % 15) / 10.0, 2), 'OP': op, 'MP': op, 'SP': sp, 'WGT': wgt,
        'ALL': allowance, 'LIM': 54 if handicap else 0, 'JOCKEY': jockey_default,
        'BP': barrier, 'TABNUMBER': tab,
        'SD': settled, 'TW': settled, 'EI': max(1, min(starters, (settled + fin) // 2)),
        'FO': max(1, min(starters, (settled + 2 * fin) // 3)),
        'TRT': rs - 2, 'WRT': rs + 1,
    }
    for slot, (pos, other) in enumerate(others, 1):
        row['F%d' % slot] = pos
        row['OTHER%d' % slot] = other
        row['WGT%d' % slot] = 54.0 + (score(other) % 9) * 0.5
    return row


F_FIELDS = [('HORSE', 'C', 25, 0), ('FIN', 'N', 3, 0), ('STR', 'N', 3, 0), ('MARG', 'N', 6, 1),
            ('RS', 'N', 6, 1), ('DV', 'N', 6, 1), ('SR', 'N', 4, 0), ('DATE', 'D', 8, 0),
            ('TRACK', 'C', 20, 0), ('M', 'C', 1, 0), ('RACENUMBER', 'N', 2, 0), ('PRIZE', 'N', 8, 0),
            ('PRWIN', 'N', 8, 0), ('EVENT', 'C', 40, 0), ('CLASS', 'C', 10, 0), ('AGE', 'C', 5, 0),
            ('REST', 'C', 5, 0), ('G', 'C', 10, 0), ('DISTANCE', 'N', 5, 0), ('TIME', 'N', 7, 2),
            ('SDIST', 'N', 4, 0), ('STIME', 'N', 6, 2), ('OP', 'C', 6, 0), ('MP', 'C', 6, 0),
            ('SP', 'C', 6, 0), ('WGT', 'N', 5, 1), ('ALL', 'N', 4, 1), ('LIM', 'N', 5, 1),
            ('JOCKEY', 'C', 20, 0), ('BP', 'N', 2, 0), ('TABNUMBER', 'N', 2, 0), ('SD', 'N', 2, 0),
            ('TW', 'N', 2, 0), ('EI', 'N', 2, 0), ('FO', 'N', 2, 0),
            ('F1', 'N', 2, 0), ('OTHER1', 'C', 25, 0), ('WGT1', 'N', 5, 1),
            ('F2', 'N', 2, 0), ('OTHER2', 'C', 25, 0), ('WGT2', 'N', 5, 1),
            ('F3', 'N', 2, 0), ('OTHER3', 'C', 25, 0), ('WGT3', 'N', 5, 1),
            ('TRT', 'N', 6, 1), ('WRT', 'N', 6, 1)]

R_FIELDS = [('RACENUMBER', 'N', 2, 0), ('RACENAME', 'C', 40, 0), ('DISTANCE', 'N', 5, 0),
            ('TIMEOFRACE', 'C', 16, 0), ('CLASS', 'C', 20, 0), ('PRIZEMONEY', 'N', 8, 0),
            ('AGE', 'C', 6, 0), ('SEX', 'C', 6, 0), ('CLAIMING', 'C', 3, 0), ('WEIGHT', 'N', 5, 1),
            ('LIMIT', 'N', 5, 1), ('GOING', 'C', 10, 0), ('T1', 'N', 2, 0), ('T2', 'N', 2, 0),
            ('T3', 'N', 2, 0), ('T4', 'N', 2, 0), ('WN', 'N', 7, 2), ('QN', 'N', 7, 2),
            ('EX', 'N', 7, 2), ('TT', 'N', 8, 2), ('PD1', 'N', 6, 2), ('PD2', 'N', 6, 2),
            ('PD3', 'N', 6, 2), ('FF', 'N', 9, 2), ('SCRS', 'C', 20, 0), ('STRS', 'N', 2, 0),
            ('AVBASE', 'N', 3, 0)]

RECORD_KINDS = ['TD', 'TC', 'FAST', 'GOOD', 'DEAD', 'SLOW', 'HEAVY', 'FIRSTUP']
H_FIELDS = ([('RACENUMBER', 'N', 2, 0), ('TABNO', 'N', 2, 0), ('EMERGENCY', 'C', 1, 0),
             ('FORM', 'C', 10, 0), ('HORSE', 'C', 25, 0), ('CITY', 'C', 4, 0), ('BARRIER', 'N', 2, 0),
             ('JOCKEY', 'C', 20, 0), ('ALLOWANCE', 'N', 4, 1), ('WEIGHT', 'N', 5, 1),
             ('STAKES', 'N', 9, 0), ('AGE', 'N', 2, 0), ('COLOR', 'C', 3, 0), ('SEX', 'C', 1, 0),
             ('TRAINER', 'C', 25, 0), ('TRAINERLOC', 'C', 20, 0), ('STARTS', 'N', 3, 0),
             ('WINS', 'N', 3, 0), ('SECONDS', 'N', 3, 0), ('THIRDS', 'N', 3, 0)]
            + [(k + s, 'N', 3, 0) for k in ['TD', 'TC'] for s in 'SW23']
            + [(k + s, 'N', 3, 0) for k in ['FAST', 'GOOD', 'DEAD', 'SLOW', 'HEAVY', 'FIRSTUP'] for s in 'SW23']
            + [('DAYS', 'N', 4, 0), ('RUNS', 'N', 2, 0), ('DISTDIFF', 'N', 5, 0), ('WGTDIFF', 'N', 5, 1),
               ('BREEDING', 'C', 70, 0), ('OWNERS', 'C', 50, 0), ('SILKS', 'C', 50, 0),
               ('DISTWINS', 'C', 20, 0), ('BASE', 'N', 5, 1), ('PKD', 'N', 5, 1),
               ('CISPRICE', 'N', 6, 2), ('LBD', 'N', 3, 0), ('RATEDMARG', 'N', 5, 1),
               ('CISRANK', 'N', 2, 0), ('CPRICE', 'N', 6, 2), ('LSDATE', 'D', 8, 0), ('LS2DATE', 'D', 8, 0),
               ('LS3DATE', 'D', 8, 0), ('LSSR', 'N', 4, 0), ('LS2SR', 'N', 4, 0), ('LS3SR', 'N', 4, 0)])


def going_kind(going):
    word, number = going.split()
    number = int(number)
    if word == 'Good':
        return 'FAST' if number <= 2 else 'GOOD'
    if word == 'Soft':
        return 'DEAD' if number <= 6 else 'SLOW'
    return 'HEAVY'


def all_lines(horse, before):
    """Every known start of the horse before the date, newest first: (race key, fin)."""
    keys = [k for k, v in PAST.items() if horse in v[7] and v[0] < before]
    return sorted(keys, key=lambda k: PAST[k][0], reverse=True)


def runner_row(meeting, race, runner, rank):
    date, code, track_name, state, going = meeting[:5]
    rno, dist = race[0], race[2]
    tab, horse, barrier, jockey, weight, allowance, keys = runner
    city, age, sex, colour, (sire, dam, damsire), trainer, trainer_loc, prior = HORSES[horse]
    lines = all_lines(horse, date)
    starts, wins, seconds, thirds, stakes = prior
    rec = {k: [0, 0, 0, 0] for k in RECORD_KINDS}
    rec['GOOD'] = [prior[0], prior[1], prior[2], prior[3]]
    for i, key in enumerate(lines):
        p = PAST[key]
        fin = p[7][horse]
        older = PAST[lines[i + 1]][0] if i + 1 < len(lines) else None
        kinds = [going_kind(p[5])]
        if p[1] == track_name:
            kinds.append('TC')
            if p[3] == dist:
                kinds.append('TD')
        if older is None and prior[0] == 0 or older is not None and (p[0] - older).days > 55:
            kinds.append('FIRSTUP')
        for kind in kinds:
            rec[kind][0] += 1
            if fin <= 3:
                rec[kind][fin] += 1
        starts += 1
        wins += fin == 1
        seconds += fin == 2
        thirds += fin == 3
        stakes += prize_won(prize_of(key), fin)
    # Form: finishing positions oldest first, 'x' marking a spell of more than 55 days.
    form = ''
    previous = None
    for key in reversed(lines):
        if previous is not None and (PAST[key][0] - previous).days > 55:
            form += 'x'
        fin = PAST[key][7][horse]
        form += '0' if fin >= 10 else str(fin)
        previous = PAST[key][0]
    runs = 0
    for i, key in enumerate(lines):
        runs += 1
        if i + 1 < len(lines) and (PAST[key][0] - PAST[lines[i + 1]][0]).days > 55:
            break
    last = [form_line(k, horse, jockey, allowance) for k in lines[:3]]
    s = score(horse)
    row = {
        'RACENUMBER': rno, 'TABNO': tab, 'EMERGENCY': '', 'FORM': form[-10:], 'HORSE': horse,
        'CITY': city, 'BARRIER': barrier, 'JOCKEY': jockey, 'ALLOWANCE': allowance, 'WEIGHT': weight,
        'STAKES': stakes, 'AGE': age, 'COLOR': colour, 'SEX': sex, 'TRAINER': trainer,
        'TRAINERLOC': trainer_loc, 'STARTS': starts, 'WINS': wins, 'SECONDS': seconds, 'THIRDS': thirds,
        'DAYS': (date - PAST[lines[0]][0]).days if lines else 0, 'RUNS': runs,
        'DISTDIFF': dist - PAST[lines[0]][3] if lines else 0,
        'WGTDIFF': weight - last[0]['WGT'] if last else 0,
        'BREEDING': '%s - %s (by %s)' % (sire, dam, damsire),
        'OWNERS': '%s Racing Syndicate' % horse.split()[0],
        'SILKS': ['Royal Blue, White Sash', 'Red, Yellow Stars', 'Green, Gold Hoops', 'Black, White Spots',
                  'Orange, Navy Sleeves'][s % 5],
        'DISTWINS': ' '.join(sorted({str(PAST[k][3]) for k in lines if PAST[k][7][horse] == 1})),
        'BASE': 60 + s % 25 + 0.5, 'PKD': 62 + (s // 5) % 25 + 0.5,
        'CISPRICE': round(2.5 + rank * 1.75, 2), 'LBD': 0 if not last or last[0]['FIN'] == 1 else int(last[0]['MARG']),
        'RATEDMARG': round(rank * 0.8, 1), 'CISRANK': rank,
        # The starting price: the win dividend for the winner, none for a scratched runner.
        'CPRICE': 0 if tab in race[9] else race[11][0] if tab == race[10][0] else round(3.0 + rank * 2.1 + (s % 9) / 10.0, 1),
    }
    for kind, values in rec.items():
        for suffix, value in zip('SW23', values):
            row[kind + suffix] = value
    for i, name in enumerate(['LS', 'LS2', 'LS3']):
        if i < len(last):
            row[name + 'DATE'] = last[i]['DATE']
            row[name + 'SR'] = last[i]['SR']
    return row


def stats_row(date, race, runner, h_row, rank, field, variant):
    """One Statistics row (blank.csv / ratings plus_PR1.csv) for a runner on the meeting day."""
    tab, horse = runner[0], runner[1]
    s = score(horse) + variant * 7
    win = round(max(4.0, 38.0 - rank * 6.5 + (s % 5)), 1)
    return {
        'DATE': date.strftime('%d/%m/%Y'), 'HORSE': horse, '$R': rank, 'WR': 1 + (rank + variant) % field,
        'PR': 1 + (rank + 1) % field, 'RP': 60 + s % 30, 'BRR': 1 + (s // 3) % field, 'PRR': 1 + (s // 5) % field,
        'BSR': 1 + (s // 7) % field, 'PKR': 1 + (s // 11) % field, 'LSR': 1 + (s // 13) % field,
        'MPR': 1 + (s // 17) % field, 'HCR': 1 + (s // 19) % field, 'ADR': 1 + (s // 23) % field,
        'AWR': 1 + (s // 29) % field, 'WIN%': win, 'PLC%': round(min(95.0, win * 2.2), 1),
        'DWP': round(win * 0.8, 1), 'DPP': round(win * 1.6, 1), 'TWP': round(win * 0.7, 1),
        'TPP': round(win * 1.5, 1), 'GWP': round(win * 0.9, 1), 'GPP': round(win * 1.9, 1),
        'L3ODDS': 4.0 + s % 9, 'L2ODDS': 3.5 + s % 8, 'LSODDS': 3.0 + s % 7,
        'RODDS$': round(100.0 / win, 2), 'BODDS': round(100.0 / win + 0.5, 2), 'PODDS': round(100.0 / win / 3 + 1, 2),
        'MPDIV': '%.2f' % (2.0 + rank), 'MPDIV2': 1.5 + rank * 0.5, 'MYCALC': 70.0 + s % 20,
        'CR': 65.0 + s % 20, 'GAP': round((s % 30) / 10.0, 1), 'GAPDIFF': round((s % 12) / 10.0, 1),
        'GAPPROP': round((s % 50) / 100.0, 2), 'FIN': 0,
        'T-1': 1 + s % field, 'T-2': 1 + (s // 2) % field, 'T-3': 1 + (s // 3) % field,
        'S-1': 8 + s % 6, 'S-2': 9 + s % 5, 'S-3': 10 + s % 4,
        'MG-1': round((s % 40) / 10.0, 1), 'MG-2': round((s % 30) / 10.0, 1), 'MG-3': round((s % 20) / 10.0, 1),
        'AGE': h_row['AGE'], 'ALL': int(h_row['ALLOWANCE']), 'WOLW': round((s % 8) / 2.0, 1),
        'WBTW': round((s % 6) / 2.0, 1), 'SEX': h_row['SEX'], 'BWK': 1 + s % 3, 'WGHT': h_row['WEIGHT'],
        'RB': 1 + (s // 4) % field, 'SPR': rank, 'SPDIV': round(100.0 / win, 1),
        'TRAINER': h_row['TRAINER'], 'JOCKEY': h_row['JOCKEY'], 'TC': race_going(date),
        'BP': h_row['BARRIER'], 'DAYS': h_row['DAYS'], '$DIFF': round((s % 20) / 4.0, 2),
        'DDIST': h_row['DISTDIFF'], 'DDLBD': h_row['LBD'], 'D': 'Y' if h_row['TDS'] else 'N',
        'MET': 'Y', 'SAT': 'Y', 'FAV': 'Y' if rank == 1 else 'N', 'TAT': 'N',
        'DWGT': h_row['WGTDIFF'], 'IMP': 'Y' if s % 3 == 0 else 'N', 'WNF': 'N',
        'IN': 1 + s % 4, 'OUT': 1 + s % 5, 'ST-1': 70.0 + s % 15, 'ST-2': 68.0 + s % 14,
        'ST-3': 66.0 + s % 13, 'PEAK': 80.0 + s % 12, 'BASE': h_row['BASE'], 'BRT': 60 + s % 30,
        'PRT': 62.0 + s % 25, 'RLEN': round((s % 25) / 10.0, 1), 'HCP': 55 + s % 30,
        'ADP': 1 + s % field, 'AWP': 1 + (s // 2) % field,
    }


STATS_COLUMNS = ['DATE', 'HORSE', '$R', 'WR', 'PR', 'RP', 'BRR', 'PRR', 'BSR', 'PKR', 'LSR', 'MPR',
                 'HCR', 'ADR', 'AWR', 'WIN%', 'PLC%', 'DWP', 'DPP', 'TWP', 'TPP', 'GWP', 'GPP',
                 'L3ODDS', 'L2ODDS', 'LSODDS', 'RODDS$', 'BODDS', 'PODDS', 'MPDIV', 'MPDIV2', 'MYCALC',
                 'CR', 'GAP', 'GAPDIFF', 'GAPPROP', 'FIN', 'T-1', 'T-2', 'T-3', 'S-1', 'S-2', 'S-3',
                 'MG-1', 'MG-2', 'MG-3', 'AGE', 'ALL', 'WOLW', 'WBTW', 'SEX', 'BWK', 'WGHT', 'RB', 'SPR',
                 'SPDIV', 'TRAINER', 'JOCKEY', 'TC', 'BP', 'DAYS', '$DIFF', 'DDIST', 'DDLBD', 'D', 'MET',
                 'SAT', 'FAV', 'TAT', 'DWGT', 'IMP', 'WNF', 'IN', 'OUT', 'ST-1', 'ST-2', 'ST-3', 'PEAK',
                 'BASE', 'BRT', 'PRT', 'RLEN', 'HCP', 'ADP', 'AWP']


def race_going(date):
    return next(m[4] for m in MEETINGS if m[0] == date)


def fmt(value):
    if isinstance(value, float):
        return ('%.2f' % value).rstrip('0').rstrip('.') if value != int(value) else '%.1f' % value
    return str(value)


def csv_text(columns, rows):
    lines = [','.join(columns)] + [','.join(fmt(r[c]) for c in columns) for r in rows]
    return ''.join(line + '\r\n' for line in lines)


# ---------------------------------------------------------------- the files

def main():
    os.makedirs(OUT, exist_ok=True)
    for name in os.listdir(OUT):
        os.remove(os.path.join(OUT, name))

    write_dbf('MEETMENU.DBF', [('RACEDATE', 'D', 8, 0), ('TRACKCODE', 'C', 5, 0), ('TRACK', 'C', 20, 0),
                               ('RACES', 'N', 2, 0), ('LOCATION', 'C', 5, 0)],
              [{'RACEDATE': m[0], 'TRACKCODE': m[1], 'TRACK': m[2], 'RACES': len(m[5]), 'LOCATION': m[3]}
               for m in MEETINGS])

    stats, pr1 = [], []
    comments, race_comments, sb, tb = {}, {}, {}, {}
    for meeting in MEETINGS:
        date, code, track_name, state, going, races = meeting
        r_rows, h_rows, f_rows = [], [], []
        for race in races:
            (rno, rname, dist, time, cls, prize, age, sex, limit, scratched, result, divs, runners) = race
            # Rank runners by a fixed figure so ratings and prices differ within the race.
            ranked = sorted(runners, key=lambda r: (-score(r[1]) % 97, r[0]))
            ranks = {r[1]: i + 1 for i, r in enumerate(ranked)}
            r_rows.append({
                'RACENUMBER': rno, 'RACENAME': rname, 'DISTANCE': dist,
                'TIMEOFRACE': '%s %s' % (date.isoformat(), time),
                'CLASS': CLASSES[cls], 'PRIZEMONEY': prize, 'AGE': age, 'SEX': sex,
                'CLAIMING': 'can' if cls in ('MDN', 'CL1', 'CL3') else '', 'WEIGHT': 0, 'LIMIT': limit,
                'GOING': going, 'T1': result[0], 'T2': result[1], 'T3': result[2], 'T4': result[3],
                'WN': divs[0], 'QN': divs[1], 'EX': divs[2], 'TT': divs[3], 'PD1': divs[4],
                'PD2': divs[5], 'PD3': divs[6], 'FF': divs[7],
                'SCRS': ','.join(str(t) for t in scratched), 'STRS': len(runners) - len(scratched),
                'AVBASE': AVBASE_BY_RACE.get((date, track_name, rno), 0)})
            for runner in runners:
                tab, horse, barrier, jockey = runner[:4]
                h_row = runner_row(meeting, race, runner, ranks[horse])
                h_rows.append(h_row)
                # The form file holds the listed starts, newest first; the Eagle Farm runners that
                # ran at Randwick on 5 Dec have only that start here.
                known = all_lines(horse, date)
                assert runner[6] == known[:len(runner[6])], horse
                assert runner[6] == known or code == 'EAG', horse
                for key in runner[6]:
                    f_rows.append(form_line(key, horse, jockey, runner[5]))
                    s = score(key + horse)
                    note = ['Settled midfield, ran on steadily.', 'Led, headed late.',
                            'Slow to begin, wide throughout, closed off well.',
                            'Raced keenly, no extra in the straight.',
                            'Box seat, got clear at the 200m and ran on.'][s % 5]
                    comments.setdefault(date, []).append({
                        'MDATE': PAST[key][0], 'TRACK': TRACKS[PAST[key][1]][0], 'HORSE': horse,
                        'COMMENT': note})
                last_start = form_line(runner[6][0], horse, jockey, runner[5])
                s = score(horse)
                race_comments.setdefault(date, []).append({
                    'TRACKCODE': code, 'RNO': rno, 'TNO': tab, 'HCP': 55 + s % 30,
                    'DOB': D(date.year - h_row['AGE'], 8 + s % 4, 1 + s % 28),
                    'COMMENT': 'Scratched.' if tab in scratched else '%s for %s; last start %s of %d.' % (
                        jockey, h_row['TRAINER'], last_start['FIN'], last_start['STR'])})
                field = len(runners)
                stats.append(stats_row(date, race, runner, h_row, ranks[horse], field, 0))
                pr1.append(stats_row(date, race, runner, h_row, 1 + (ranks[horse] % field), field, 1))
                if tab in scratched:
                    continue
                price = round(2.5 + ranks[horse] * 1.6 + (s % 10) / 10.0, 1)
                sb.setdefault(date, []).append({
                    'TRACK': track_name, 'RNO': rno, 'HORSE': horse, 'TNO': tab, 'SB1W': price,
                    'SB2W': round(price + ((s % 7) - 3) * 0.3, 1), 'SB2P': round(1 + (price - 1) / 3.5, 2),
                    'TOPW': round(price + 0.2, 1), 'TOPP': round(1.1 + (price - 1) / 3.5, 2)})
                tb.setdefault(date, []).append({
                    'TRACK': track_name, 'RNO': rno, 'HORSE': horse, 'TNO': tab, 'TB1W': round(price + 0.4, 1),
                    'TB2W': round(price + ((s % 5) - 2) * 0.4, 1), 'TB2P': round(1 + (price - 1) / 3.3, 2),
                    'RTG': 100 - ranks[horse] * 6})
        stem = '%s%s' % (code, date.strftime('%m%d'))
        write_dbf(stem + 'R.DBF', R_FIELDS, r_rows)
        write_dbf(stem + 'H.DBF', H_FIELDS, h_rows)
        write_dbf(stem + 'F.DBF', F_FIELDS, f_rows)

    for date in sorted(comments):
        mmdd = date.strftime('%m%d')
        write_dbf('COM%s.DBF' % mmdd, [('MDATE', 'D', 8, 0), ('TRACK', 'C', 20, 0), ('HORSE', 'C', 25, 0),
                                       ('COMMENT', 'C', 300, 0)], comments[date])
        write_dbf('RCM%s.DBF' % mmdd, [('TRACKCODE', 'C', 5, 0), ('RNO', 'N', 2, 0), ('TNO', 'N', 2, 0),
                                       ('HCP', 'N', 3, 0), ('DOB', 'D', 8, 0), ('COMMENT', 'C', 300, 0)],
                  race_comments[date])
        write_dbf('SB%s.DBF' % mmdd, [('TRACK', 'C', 20, 0), ('RNO', 'N', 2, 0), ('HORSE', 'C', 25, 0),
                                      ('TNO', 'N', 2, 0), ('SB1W', 'N', 6, 2), ('SB2W', 'N', 6, 2),
                                      ('SB2P', 'N', 6, 2), ('TOPW', 'N', 6, 2), ('TOPP', 'N', 6, 2)], sb[date])
        write_dbf('TB%s.DBF' % mmdd, [('TRACK', 'C', 20, 0), ('RNO', 'N', 2, 0), ('HORSE', 'C', 25, 0),
                                      ('TNO', 'N', 2, 0), ('TB1W', 'N', 6, 2), ('TB2W', 'N', 6, 2),
                                      ('TB2P', 'N', 6, 2), ('RTG', 'N', 3, 0)], tb[date])

    write_dbf('AVBASE.DBF', [('MDATE', 'D', 8, 0), ('TRACK', 'C', 20, 0), ('RNO', 'N', 2, 0),
                             ('AVBASE', 'N', 3, 0)],
              [{'MDATE': d, 'TRACK': t, 'RNO': r, 'AVBASE': v} for d, t, r, v in AVBASE])

    write('blank.csv', csv_text(STATS_COLUMNS, stats))
    write('ratings plus_PR1.csv', csv_text(STATS_COLUMNS, pr1))

    # Jockey changes: fixed-width columns that start where their header starts. Every data line is
    # padded to the header's length.
    widths = [('MEETING', 14), ('RN', 4), ('TN', 4), ('HORSE', 22), ('NEW JOCKEY', 18), ('OLD JOCKEY', 18)]
    lines = [''.join(h.ljust(w) for h, w in widths)]
    for change in JOCKEY_CHANGES:
        lines.append(''.join(str(v).ljust(w) for v, (_, w) in zip(change, widths)))
    write('JCHANGES.TXT', ''.join(line + '\r\n' for line in lines))

    # Jockey and trainer rates: the first table holds jockeys, the second trainers.
    jockeys = sorted({r[3] for m in MEETINGS for race in m[5] for r in race[12]}
                     | {c[4] for c in JOCKEY_CHANGES} | {c[5] for c in JOCKEY_CHANGES})
    trainers = sorted({HORSES[r[1]][5] for m in MEETINGS for race in m[5] for r in race[12]})

    def table(names):
        head = ''.join('<th>%s</th>' % h for h in
                       ['Name', 'Rate', 'Bets', 'Wins', 'Return', 'Outs', 'SR', 'Profit', 'POT'])
        rows = ['<tr>%s</tr>' % head]
        for name in names:
            s = score(name)
            bets = 40 + s % 160
            wins = max(1, bets * (8 + s % 12) // 100)
            ret = round(bets * (0.7 + (s % 50) / 100.0), 2)
            cells = [name.replace('&', '&amp;'), '%.1f' % (3 + (s % 60) / 10.0), bets, wins, '%.2f' % ret,
                     bets - wins, '%.1f' % (100.0 * wins / bets), '%.2f' % (ret - bets),
                     '%.1f' % (100.0 * (ret - bets) / bets)]
            rows.append('<tr>%s</tr>' % ''.join('<td>%s</td>' % c for c in cells))
        return '<table border="1">\r\n%s\r\n</table>' % '\r\n'.join(rows)

    write('JT-JT.HTM', '<html>\r\n<head><title>Jockey and Trainer Ratings</title></head>\r\n<body>\r\n'
                       '<h2>Jockeys</h2>\r\n%s\r\n<h2>Trainers</h2>\r\n%s\r\n</body>\r\n</html>\r\n'
          % (table(jockeys), table(trainers)))


if __name__ == '__main__':
    main()
