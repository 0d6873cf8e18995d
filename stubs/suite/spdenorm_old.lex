German dictionary, old spelling (before the reform)
