namespace ObmeNia.Service.Request
{
    /// <summary>
    /// SQL of the item-picture request: four pictures per item (columns image1 to image4),
    /// the index {0} naming one of them.
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// Stores picture {0} (@Image) of item @ItemNo, adding the item's row if it has none.
        /// </summary>
        public const string SQL_0722 = "if exists (select 1 from item_image where item_no = @ItemNo) update item_image set image{0} = @Image where item_no = @ItemNo else insert into item_image (item_no, image{1}) values (@ItemNo, @Image)";

        /// <summary>
        /// Picture {0} of item @ItemNo.
        /// </summary>
        public const string SQL_0727 = "select image{0} from item_image where item_no = @ItemNo";

        /// <summary>
        /// Removes picture {0} of item @ItemNo.
        /// </summary>
        public const string SQL_0729 = "update item_image set image{0} = null where item_no = @ItemNo";

        /// <summary>
        /// The four pictures of item @ItemNo, in order.
        /// </summary>
        public const string SQL_0761 = "select image1, image2, image3, image4 from item_image where item_no = @ItemNo";
    }
}
