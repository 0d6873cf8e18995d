Italian legal dictionary (sample)
