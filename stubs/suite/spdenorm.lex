German dictionary, new spelling
