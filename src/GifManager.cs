using System.Collections.Generic;
using SkiaSharp;
using UnityEngine;

/// <summary>
/// Character GIF: SetGifPath decodes its frames under Application.dataPath, Update steps through
/// them by their durations.
/// </summary>
public class GifManager : MonoBehaviour
{
    public static GifManager ins;
    public List<SKBitmap> frames = new List<SKBitmap>();
    public List<int> durations = new List<int>();
    //当前帧
    public int index;
    private float timer;
    void Awake()
    {
        ins = this;
    }
    public void SetGifPath(string path)
    {
        frames.Clear();
        durations.Clear();
        index = 0;
        timer = 0;
        using (SKCodec codec = SKCodec.Create(Application.dataPath + "/" + path))
        {
            for (int i = 0; i < codec.FrameCount; i++)
            {
                SKCodecFrameInfo info = codec.FrameInfo[i];
                // A frame drawn over an earlier one starts from a copy of it.
                SKBitmap bitmap = info.RequiredFrame >= 0 ? frames[info.RequiredFrame].Copy() : new SKBitmap(codec.Info);
                codec.GetPixels(bitmap.Info, bitmap.GetPixels(), new SKCodecOptions(i, info.RequiredFrame));
                frames.Add(bitmap);
                durations.Add(info.Duration);
            }
        }
    }
    void Update()
    {
        if (frames.Count == 0) return;
        timer += Time.deltaTime * 1000;
        if (timer >= durations[index])
        {
            timer = 0;
            index = (index + 1) % frames.Count;
        }
    }
}
