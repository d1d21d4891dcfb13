// Stand-in for UnityEngine's Texture2D: a pixel grid, white until pixels are set; sampling takes the nearest pixel.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		readonly int width;
		readonly int height;
		Color[] pixels;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public void SetPixel(int x, int y, Color color)
		{
			if (pixels == null)
			{
				pixels = new Color[width * height];
				for (int i = 0; i < pixels.Length; i++)
					pixels[i] = Color.white;
			}
			if (x >= 0 && x < width && y >= 0 && y < height)
				pixels[y * width + x] = color;
		}

		public Color GetPixelBilinear(float u, float v)
		{
			if (pixels == null)
				return Color.white;
			int x = (int)Mathf.Clamp((float)System.Math.Floor(u * width), 0f, width - 1);
			int y = (int)Mathf.Clamp((float)System.Math.Floor(v * height), 0f, height - 1);
			return pixels[y * width + x];
		}
	}
}
