AxisX,
0, 1, "X1", 0, 6,0,0,0,
0, 2, "X2", 6, 0,0,0,0
AxisY,
1, 1, "Y1", 0, 0,0,0,0
AxisZ,
2, 1, "Z0", 0, 4,0,0,0,
2, 2, "Z1", 4, 0,0,0,0
FontSizeStress,
10
FontSizeTest,
9
