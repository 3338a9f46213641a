/*
 * Holds the shop state received from the server as one shared instance. updateShopInfo parses a
 * packet according to its leading type byte. Type 0 replaces the whole goods list and the
 * shop-wide timer and cost fields. Type 1 updates one item's remaining stock, which it finds
 * through getGoods. For every type the shop type is stored and the UI is notified afterwards, so
 * listeners see the updated data.
 */
using UnityEngine;
using System.Collections;

public class ShopDataModel
{
    public int m_iShopType = 1;
    public string m_strRefreshTime;
    public int m_iRemainSecond;
    public int m_NeedDiamond;
    public int m_NeedDaoju;
    public int m_daoju_left;
    public int m_Cur_Coin;

    private static ShopDataModel _Instance;

    public ArrayList m_shopList = new ArrayList();

    public static ShopDataModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ShopDataModel();
            }
            return _Instance;
        }
    }

    public void InitData()
    {

    }

    /// <summary>
    /// Scans the list in order and returns the first entry whose goodId matches, or null when none
    /// matches, including when the list is empty.
    /// </summary>
    public ShopData getGoods(int _goodId )
    {
        foreach (ShopData goods in m_shopList)
        {
            if (goods.goodId == _goodId)
            {
                return goods;
            }
        }

        return null;
    }

    public void updateShopInfo( Packet _b2o )
    {
        int type = _b2o.readByte();
        int shopType = _b2o.readByte();
        m_iShopType = shopType;

        // Each read advances through the packet in sequence, so the reads below must match the
        // server's field order and widths exactly; one wrong width shifts every later value.
        if (type == 0)
        {
            //更新
            m_shopList.Clear();
            int goodsCount = _b2o.readByte();
            for (int i = 0; i < goodsCount; ++i)
            {
                ShopData goods = new ShopData();
                goods.goodId = _b2o.readInt();
                goods.itemId = _b2o.readInt();
                goods.remainCount = _b2o.readShort();
                goods.price = _b2o.readInt();
                goods.coinType = _b2o.readByte();
                goods.count = _b2o.readShort();
                //显示总价
                if (goods.remainCount != -1)
                {
                    // For example, a remainCount of 3 and a price of 50 give a total of 150; a
                    // remainCount of -1 makes the total just the price.
                    goods.total = goods.remainCount * goods.price;
                }
                else
                {
                    goods.total = goods.price;
                }

                m_shopList.Add(goods);
            }

            m_strRefreshTime = _b2o.readString();
            m_iRemainSecond = _b2o.readInt();
            m_NeedDiamond = _b2o.readInt();
            m_daoju_left = _b2o.readInt();
            m_NeedDaoju = _b2o.readInt();
            m_Cur_Coin = _b2o.readInt();
        }
        else if (type == 1)
        {
            int goodId = _b2o.readInt();
            int remainCount = _b2o.readShort();
            ShopData goods = getGoods(goodId);
            if (goods != null)
            {
                goods.remainCount = remainCount;
                goods.total = goods.remainCount != -1 ? goods.remainCount * goods.price : goods.price;
            }
            else
            {
                Debug.Log("Error,Can't find the goods!!!!!!!!!");
            }
        }
        // This is sent for every type, including one that matched neither branch.
        int[] param = new int[2] { type, shopType };

        UIManager.GetInstance().SendNotification("45", param );
    }

    public class ShopData
    {
        public int goodId;
        public int itemId;
        public int remainCount;
        public int price;
        public int coinType;
        public int count;
        public int total;
    }

}
