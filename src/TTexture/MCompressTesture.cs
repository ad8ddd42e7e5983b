/*
 * Writes a JPEG thumbnail of an image file using SkiaSharp. It decodes the source, shrinks it to
 * fit the box while keeping the aspect ratio, encodes it at a clamped quality and saves it.
 * Failures to read the source or to write the output are logged and return false. Note that
 * dHeight comes before dWidth in the parameter list.
 */
using System;
using System.IO;
using SkiaSharp;

namespace TTexture
{
    /// <summary>
    /// 压缩图片：生成缩略图
    /// </summary>
    public class MCompressTesture
    {
        /// <summary>
        /// 把图片 sFile 缩到 dWidth x dHeight 以内（保持宽高比，小图不放大），
        /// 以 JPEG 质量 flag（1-100）写到 outPath。成功返回 true。
        /// </summary>
        public bool GetPicThumbnail(string sFile, string outPath, int dHeight, int dWidth, int flag)
        {
            try
            {
                using (SKBitmap source = SKBitmap.Decode(sFile))
                {
                    // Decode returns null for a missing or unreadable image.
                    if (source == null)
                    {
                        UnityEngine.Debug.LogError("MCompressTesture: cannot read image " + sFile);
                        return false;
                    }

                    int width = source.Width;
                    int height = source.Height;
                    if (width > dWidth || height > dHeight)
                    {
                        // The smaller ratio makes both sides fit, so 800x600 into 200x200 gives a
                        // scale of 0.25 and 200x150.
                        double scale = Math.Min((double)dWidth / width, (double)dHeight / height);
                        width = Math.Max(1, (int)Math.Round(width * scale));
                        // Max(1, ...) keeps a very thin image from rounding to zero pixels, so
                        // 1000x2 into 100x100 gives 100x1.
                        height = Math.Max(1, (int)Math.Round(height * scale));
                    }

                    // A flag of 0 becomes 1, and 150 becomes 100.
                    int quality = Math.Max(1, Math.Min(100, flag));
                    SKImageInfo info = new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul);
                    // Each using disposes its native object in reverse order, and the file is
                    // closed before true is returned.
                    using (SKBitmap scaled = source.Resize(info, new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear)))
                    using (SKImage image = SKImage.FromBitmap(scaled))
                    using (SKData data = image.Encode(SKEncodedImageFormat.Jpeg, quality))
                    using (FileStream stream = File.Create(outPath))
                    {
                        data.SaveTo(stream);
                    }
                }
                return true;
            }
            catch (IOException e)
            {
                UnityEngine.Debug.LogError("MCompressTesture: " + e.Message);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                UnityEngine.Debug.LogError("MCompressTesture: " + e.Message);
                return false;
            }
        }
    }
}
