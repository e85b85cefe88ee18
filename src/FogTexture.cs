/*
 * Keeps fog-of-war state for a width×height grid as per-cell colors and copies it into a texture.
 * Viewers mark cells with setFlag. UpdateFogInThread moves the previous green into blue, writes
 * this pass's flags into green and clears them. blurFog then smooths green, and UpdateTexture
 * uploads colorBuff. The state field links these steps: setFlag sets change, a pass without change
 * sets OnceMore, and an upload resets it to None.
 */
using UnityEngine;


public class FogTexture
{
    public Texture2D texture;
    public Color[] colorBuff;//地图buff1
    public Color[] blurBuff;//模糊后赋值到地图buff1
    public byte[] hasArrived;
    int width;
    int height;
    State state;
    public FogTexture(int width, int height)
    {
        this.width = width;
        this.height = height;
        hasArrived = new byte[width * height];
        colorBuff = new Color[width * height];
        blurBuff = new Color[width * height];
        texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.wrapMode = TextureWrapMode.Clamp;
    }

    public void setFlag(int x,int z)
    {
        // Both axes are mirrored: with width 4 and height 3, cell (0,0) maps to id 2*4+3 = 11, the
        // last entry. IsVisible uses the same mapping.
        int id = (height - 1 - z) * width + (width - 1 - x);
        if (id < 0 || id >= hasArrived.Length)
            return;
        hasArrived[id] = 1;
        state = State.change;
    }

    public void blurFog()
    {
        // Each iteration reads colorBuff, writes blurBuff and then swaps them, so colorBuff holds
        // the latest result. A blurIter of 0 leaves green untouched.
        for (int i = 0; i < FogOfWarGrid.inst.blurIter; i++)
        {
            for (int x = 0; x < width; x++)
            {
                // At the grid edges a missing neighbour is replaced by the cell itself, so at x=0
                // the left column reads column 0.
                int xMinus = x - 1;
                if (xMinus < 0)
                    xMinus = 0;
                int xPlus = x + 1;
                if (xPlus == width)
                    xPlus = x;
                for (int z = 0; z < height; z++)
                {
                    int zMinus = z - 1;
                    if (zMinus < 0)
                        zMinus = 0;
                    int zPlus = z + 1;
                    if (zPlus == height)
                        zPlus = z;
                    int id = z * width + x;
                    int idLL = zMinus * width + xMinus;
                    int idMl = zMinus * width + x;
                    int idRL = zMinus * width + xPlus;
                    int idLM = z * width + xMinus;
                    int idRM = z * width + xPlus;
                    int idLU = zPlus * width + xMinus;
                    int idMU = zPlus * width + x;
                    int idRU = zPlus * width + xPlus;
                    var c = colorBuff[id];
                    // The weights add up to 1 (0.2 + 4×0.15 + 4×0.05), so a uniform area keeps its
                    // value. Only green is blurred; red and blue are carried over from the centre
                    // cell.
                    c.g = colorBuff[id].g * 0.2f +
                        colorBuff[idLL].g * 0.05f +
                        colorBuff[idMl].g * 0.15f +
                    colorBuff[idRL].g * 0.05f +
                        colorBuff[idLM].g * 0.15f +
                    colorBuff[idRM].g * 0.15f +
                    colorBuff[idLU].g * 0.05f +
                    colorBuff[idMU].g * 0.15f +
                    colorBuff[idRU].g * 0.05f;
                    blurBuff[id] = c;
                }
            }
            (colorBuff, blurBuff) = (blurBuff, colorBuff);
        }

        //设定色彩最低值为绿色，因为绿色色彩值会作为能见度指标，需为红和绿的最大值
        for (int i = 0; i < colorBuff.Length; i++)
        {
            if (colorBuff[i].r < colorBuff[i].g)
                colorBuff[i].r = colorBuff[i].g;
        }
    }

    public void UpdateFogInThread()
    {
        // If no cell was flagged since the last pass, the buffers stay as they are and the state
        // becomes OnceMore.
        if (state != State.change)
        {
            state = State.OnceMore;
            return;
        }

        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                int id = y * width + x;
                var c = colorBuff[id];
                // Blue moves toward the old green with factor min(1, blendTime + 0.05). With
                // blendTime 1, blue becomes the old green outright.
                c.b = Mathf.Lerp(c.b, c.g, Mathf.Min(1, Map.inst.blendTime + 0.05f));
                // Green becomes 0 or 1 from this pass's flags. The flags are then cleared, so the
                // next pass starts with every cell unset.
                c.g = hasArrived[id];
                colorBuff[id] = c;
                
                hasArrived[id] = 0;
            }
        }
    }
    public void setState(State s)
    {
        state = s;
    }
    public bool UpdateTexture()
    {
        if (state == State.None)
            return false;
        // OnceMore reports true without uploading and leaves the state unchanged.
        if (state == State.OnceMore)
            return true;
        texture.SetPixels(colorBuff);
        texture.Apply();
        state = State.None;
        return true;
    }

    public bool IsVisible(int x,int z)
    {
        if (x < 0 || x >= width || z < 0 || z >= height)
            return false;
        int id = (height - 1 - z) * width + (width - 1 - x);
        // Green above 0.3 counts as visible, which is read after blurFog has softened the 0/1
        // flags.
        return (colorBuff[id].g > 0.3f);
    }
}
