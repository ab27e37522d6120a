/*
 * Aggregates one album page for protobuf-net: an optional AlbumBackground under tag 1 and three
 * lists holding the page's text, stickers and characters under tags 2 to 4. Each list element is
 * written as its own nested message, so the item classes' tags and defaults apply inside each
 * entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"AlbumSave")]
    public class AlbumSave : IExtensible
    {

        private AlbumBackground _backgroundData;
        /// <summary>
        /// The three lists are readonly and have only getters. Deserialization adds to the existing
        /// instances, so reading into an object that already holds items appends to them rather
        /// than replacing them.
        /// </summary>
        private readonly List<AlbumText> _textDataList = new List<AlbumText>();
        private readonly List<AlbumSticker> _stickerDataList = new List<AlbumSticker>();
        private readonly List<AlbumCharacter> _characterDataList = new List<AlbumCharacter>();
        private IExtension extensionObject;

        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name=@"backgroundData", DataFormat = DataFormat.Default)]
        public AlbumBackground backgroundData
        {
            get { return _backgroundData; }
            set { _backgroundData = value; }
        }

        [ProtoMember(2, Name=@"textDataList", DataFormat = DataFormat.Default)]
        public List<AlbumText> textDataList
        {
            get { return _textDataList; }
        }

        [ProtoMember(3, Name=@"stickerDataList", DataFormat = DataFormat.Default)]
        public List<AlbumSticker> stickerDataList
        {
            get { return _stickerDataList; }
        }

        [ProtoMember(4, Name=@"characterDataList", DataFormat = DataFormat.Default)]
        public List<AlbumCharacter> characterDataList
        {
            get { return _characterDataList; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
