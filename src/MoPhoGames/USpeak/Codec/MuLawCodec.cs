namespace MoPhoGames.USpeak.Codec {
	/// <summary>
	/// G.711 mu-law: one byte a sample; the band mode does not change the coding.
	/// </summary>
	public class MuLawCodec : ICodec {
		private const int BIAS = 0x84;
		private const int CLIP = 32635;

		public byte[] Encode(short[] data, BandMode bandMode) {
			byte[] res = new byte[data.Length];
			for (int i = 0; i < data.Length; i++) {
				int s = data[i];
				int sign = (s >> 8) & 0x80;
				if (sign != 0) { s = -s; }
				if (s > CLIP) { s = CLIP; }
				s += BIAS;
				int exp = 7;
				for (int mask = 0x4000; (s & mask) == 0 && exp > 0; mask >>= 1) { exp--; }
				int mantissa = (s >> (exp + 3)) & 0x0F;
				res[i] = (byte)~(sign | (exp << 4) | mantissa);
			}
			return res;
		}

		public short[] Decode(byte[] data, BandMode bandMode) {
			short[] res = new short[data.Length];
			for (int i = 0; i < data.Length; i++) {
				int u = ~data[i] & 0xFF;
				int exp = (u >> 4) & 0x07;
				int s = ((((u & 0x0F) << 3) + BIAS) << exp) - BIAS;
				res[i] = (short)((u & 0x80) != 0 ? -s : s);
			}
			return res;
		}
	}
}
