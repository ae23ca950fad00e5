/*
 * Builds a line of text out of one cloned quad per character, each showing one cell of an 8-by-8
 * font texture. Start passes mainStr and matFont to Text, which clears the old glyphs under
 * textObj, then clones poly for each character, places it along x and sets its UVs. GetRect maps
 * each character code to the texture cell whose UV corners Text writes into the clone's mesh.
 */
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class TEST : MonoBehaviour
{
    /// <summary>
    /// Template object cloned once per character; its mesh needs at least four vertices, since Text
    /// writes four UV entries.
    /// </summary>
    public GameObject poly;
    public Material matFont;
    /// <summary>
    /// Parent for all glyph clones; every child is destroyed on the next Text call, so it should
    /// hold nothing else.
    /// </summary>
    public Transform textObj;
    public string mainStr;

    public TEST()
    {
        // Default text; it covers the letters, digits and marks that GetRect maps to cells.
        mainStr = "abcdefghijklmnopqrstuvwxyz1234567890+-.!?";
    }

    public virtual void Start()
    {
        // Draws mainStr at the parent's origin with one unit per character.
        Text(0F, 0F, matFont, mainStr, 1F);
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Skips all work on null text, so earlier glyphs stay in place; empty text only clears them.
    /// </summary>
    public virtual void Text(float xpos, float ypos, Material imageFont, string txt, float fontScale)
    {
        if (null != txt)
        {
            // Destroy is deferred until the end of the frame, so childCount and the child indexes
            // stay fixed during this loop.
            for (int i = 0; i < textObj.childCount; i++)
                Destroy(textObj.GetChild(i).gameObject);
            int num = txt.Length;
            for (int i = 0; i < num; i++)
            {
                GameObject gameObject = Instantiate(poly, new Vector3(0F, 0F, 0F), Quaternion.identity);
                // The clone has no parent yet, so this scale stays its world size when the parent
                // is assigned next.
                gameObject.transform.localScale = new Vector3(fontScale, fontScale);
                gameObject.transform.parent = textObj;
                // Set after parenting, so the 180-degree turn about y is relative to textObj.
                gameObject.transform.localEulerAngles = new Vector3(0F, 180F, 0F);
                // Each character steps fontScale along x: with xpos 0 and scale 1, the third
                // character sits at x = 2.
                gameObject.transform.localPosition = new Vector3((i * fontScale) + xpos, ypos, 0F);
                gameObject.GetComponent<Renderer>().material = imageFont;
                // Reading MeshFilter.mesh gives this clone its own mesh instance, so its UVs do
                // not change the other glyphs.
                Mesh mesh = ((MeshFilter)gameObject.GetComponent(typeof(MeshFilter))).mesh;
                Vector3[] vertices = mesh.vertices;
                // Sized to the vertex count; entries past the first four stay at (0,0).
                Vector2[] vector = new Vector2[vertices.Length];
                Rect rect = GetRect(txt[i]);
                // Corners span one 0.125 cell: for 'b', the rect starts at (0.125, -0.125), so the
                // UVs run from there to (0.25, 0).
                vector[0] = new Vector2(rect.x, rect.y);
                vector[1] = new Vector2(rect.x + 0.125F, rect.y);
                vector[2] = new Vector2(rect.x, rect.y + 0.125F);
                vector[3] = new Vector2(rect.x + 0.125F, rect.y + 0.125F);
                mesh.uv = vector;
            }
        }
    }

    /// <summary>
    /// Gets the character code through char-to-int conversion and returns a 0.125-square cell; the
    /// cells fill rows left to right, eight per row, with x = column × 0.125 and y = -(row + 1) ×
    /// 0.125.
    /// </summary>
    public virtual Rect GetRect(int symbolNum)
    {
        Rect result = new Rect(0F, 0F, 0.125F, 0.125F);
        switch (symbolNum)
        {
            // Lowercase 'a' (97) through 'z' (122) take the first 26 cells in order.
            case 97:
                result = new Rect(0F, -0.125F, 0.125F, 0.125F);
                break;
            case 98:
                result = new Rect(0.125F, -0.125F, 0.125F, 0.125F);
                break;
            case 99:
                result = new Rect(0.25F, -0.125F, 0.125F, 0.125F);
                break;
            case 100:
                result = new Rect(0.375F, -0.125F, 0.125F, 0.125F);
                break;
            case 101:
                result = new Rect(0.5F, -0.125F, 0.125F, 0.125F);
                break;
            case 102:
                result = new Rect(0.625F, -0.125F, 0.125F, 0.125F);
                break;
            case 103:
                result = new Rect(0.75F, -0.125F, 0.125F, 0.125F);
                break;
            case 104:
                result = new Rect(0.875F, -0.125F, 0.125F, 0.125F);
                break;
            case 105:
                result = new Rect(0F, -0.25F, 0.125F, 0.125F);
                break;
            case 106:
                result = new Rect(0.125F, -0.25F, 0.125F, 0.125F);
                break;
            case 107:
                result = new Rect(0.25F, -0.25F, 0.125F, 0.125F);
                break;
            case 108:
                result = new Rect(0.375F, -0.25F, 0.125F, 0.125F);
                break;
            case 109:
                result = new Rect(0.5F, -0.25F, 0.125F, 0.125F);
                break;
            case 110:
                result = new Rect(0.625F, -0.25F, 0.125F, 0.125F);
                break;
            case 111:
                result = new Rect(0.75F, -0.25F, 0.125F, 0.125F);
                break;
            case 112:
                result = new Rect(0.875F, -0.25F, 0.125F, 0.125F);
                break;
            case 113:
                result = new Rect(0F, -0.375F, 0.125F, 0.125F);
                break;
            case 114:
                result = new Rect(0.125F, -0.375F, 0.125F, 0.125F);
                break;
            case 115:
                result = new Rect(0.25F, -0.375F, 0.125F, 0.125F);
                break;
            case 116:
                result = new Rect(0.375F, -0.375F, 0.125F, 0.125F);
                break;
            case 117:
                result = new Rect(0.5F, -0.375F, 0.125F, 0.125F);
                break;
            case 118:
                result = new Rect(0.625F, -0.375F, 0.125F, 0.125F);
                break;
            case 119:
                result = new Rect(0.75F, -0.375F, 0.125F, 0.125F);
                break;
            case 120:
                result = new Rect(0.875F, -0.375F, 0.125F, 0.125F);
                break;
            case 121:
                result = new Rect(0F, -0.5F, 0.125F, 0.125F);
                break;
            case 122:
                result = new Rect(0.125F, -0.5F, 0.125F, 0.125F);
                break;
            // Digits come in the order 1 to 9 and then 0, continuing the row layout after 'z'.
            case 49:
                result = new Rect(0.25F, -0.5F, 0.125F, 0.125F);
                break;
            case 50:
                result = new Rect(0.375F, -0.5F, 0.125F, 0.125F);
                break;
            case 51:
                result = new Rect(0.5F, -0.5F, 0.125F, 0.125F);
                break;
            case 52:
                result = new Rect(0.625F, -0.5F, 0.125F, 0.125F);
                break;
            case 53:
                result = new Rect(0.75F, -0.5F, 0.125F, 0.125F);
                break;
            case 54:
                result = new Rect(0.875F, -0.5F, 0.125F, 0.125F);
                break;
            case 55:
                result = new Rect(0F, -0.625F, 0.125F, 0.125F);
                break;
            case 56:
                result = new Rect(0.125F, -0.625F, 0.125F, 0.125F);
                break;
            case 57:
                result = new Rect(0.25F, -0.625F, 0.125F, 0.125F);
                break;
            case 48:
                result = new Rect(0.375F, -0.625F, 0.125F, 0.125F);
                break;
            // Then come '+', '-', '.', '!', '?', '/', '\\', '(', ')' and space, ending at column 5
            // of row 6.
            case 43:
                result = new Rect(0.5F, -0.625F, 0.125F, 0.125F);
                break;
            case 45:
                result = new Rect(0.625F, -0.625F, 0.125F, 0.125F);
                break;
            case 46:
                result = new Rect(0.75F, -0.625F, 0.125F, 0.125F);
                break;
            case 33:
                result = new Rect(0.875F, -0.625F, 0.125F, 0.125F);
                break;
            case 63:
                result = new Rect(0F, -0.75F, 0.125F, 0.125F);
                break;
            case 47:
                result = new Rect(0.125F, -0.75F, 0.125F, 0.125F);
                break;
            case 92:
                result = new Rect(0.25F, -0.75F, 0.125F, 0.125F);
                break;
            case 40:
                result = new Rect(0.375F, -0.75F, 0.125F, 0.125F);
                break;
            case 41:
                result = new Rect(0.5F, -0.75F, 0.125F, 0.125F);
                break;
            case 32:
                result = new Rect(0.625F, -0.75F, 0.125F, 0.125F);
                break;
            // Any other code, such as an uppercase letter, gets the cell at (0, 0), one row above
            // 'a'.
            default:
                result = new Rect(0F, 0F, 0.125F, 0.125F);
                break;
        }
        return result;
    }

    public virtual void Main()
    {
    }
}
