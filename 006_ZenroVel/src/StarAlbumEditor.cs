/// <summary>
/// The album cover editor; albums travel as an encoded PlayerSave.AlbumSave.
/// </summary>
public class StarAlbumEditor
{
    public static PlayerSave.AlbumSave ConvertByteArrayToAlbumCover(byte[] bytes)
    {
        return StarProtoBufSerialization.BytesToProtobuf<PlayerSave.AlbumSave>(bytes);
    }
}
