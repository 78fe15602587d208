namespace Rallato.PORep.Signature
{
    /// <summary>
    /// Tells how the stored signature bytes are to be read, either as ink strokes or as a bitmap.
    /// </summary>
    public enum ESignatureDataType
    {
        Undefined = 0,
        InkStrokes = 1,
        Bitmap = 2,
        /// <summary>The signing form's name for InkStrokes</summary>
        Ink = InkStrokes
    }
}
