Russian pharmacology dictionary (sample)
