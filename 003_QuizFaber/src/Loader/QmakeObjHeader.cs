namespace QuizFaber.Loader
{
    /// <summary>
    /// Intestazione (10 byte) di un oggetto incorporato in un file QZ, dopo il marcatore /#OBJ/:
    /// versione (1 byte), tipo (1 byte), identificativo (4 byte), lunghezza in byte (4 byte);
    /// i numeri con il byte piu' significativo per primo
    /// </summary>
    public struct QmakeObjHeader
    {
        public byte version;
        public byte type;
        public ulong id;
        public ulong length;
    }
}
