/* Stand-in of the native library "key" (GetIndexKey, GetResKey) that the game reads eight values from.
   It holds no key of the product: each answer is computed from its argument alone. */
int GetIndexKey(int i) { return (i * 37 + 11) & 0xFF; }
int GetResKey(int i) { return (0xA5 ^ (i * 29)) & 0xFF; }
