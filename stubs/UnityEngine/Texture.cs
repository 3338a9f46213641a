// Stand-in for the engine's textures (headless): only the size is kept; nothing is drawn.
// Image files (PNG, JPEG) give their real width and height.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public class Texture : Object
    {
        internal int w;
        internal int h;

        public virtual int width { get { return w; } }
        public virtual int height { get { return h; } }
    }

    public class Texture2D : Texture
    {
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// The mipmap argument is ignored here, whereas Unity uses it to give the texture a mip
        /// chain.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            w = width;
            h = height;
            this.format = format;
        }

        internal void Resize(int width, int height)
        {
            w = width;
            h = height;
        }

        // Copies a block of the screen: the headless screen has no pixels to copy.
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        /// <summary>
        /// Does nothing here, whereas in Unity it uploads the texture's changed pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        // Takes the width and height of PNG or JPEG bytes.
        public bool LoadImage(byte[] data)
        {
            int iw, ih;
            if (!ImageSize(data, out iw, out ih))
            {
                return false;
            }
            // Only the size changes here, whereas Unity also decodes the pixels and may change the
            // format.
            Resize(iw, ih);
            return true;
        }

        internal static bool ImageSize(byte[] d, out int width, out int height)
        {
            width = 0;
            height = 0;
            if (d == null)
            {
                return false;
            }
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length && d[i] == 0xFF)
                {
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }
}
