/// <summary>
/// Gives one shared copy of the table loaded from "Data/AccessGiftBagData", created the first time
/// Instance is read. Each getter reads a named column for the given row id through GetProperty.
/// Discount, Price and PayId are parsed as numbers, so a cell that is not a number throws.
/// </summary>
public class AccessGiftBagData : IData {
    static AccessGiftBagData instance;
    AccessGiftBagData()
    {
        InitData("Data/AccessGiftBagData");
    }

    public static AccessGiftBagData Instance { 
        get 
        { 
            if(instance==null)
            {
                instance = new AccessGiftBagData();
            }
            return instance; 
        } 
    }


    public int GetGiftBagItemCount()
    {
        return GetDataRow();
    }
    
    public string GetGiftBagIcon(int id)
    {
        return GetProperty("Icon",id);
    }
    
    public float GetGiftBagDiscount(int id)
    {
        return float.Parse( GetProperty("Discount",id));
    }

    public float GetGiftBagPrice(int id)
    {
        return float.Parse( GetProperty("Price",id));
    }
    
    public string GetGiftStr(int id)
    {
        return GetProperty("Gift",id);
    }

    public int GetPayId(int id)
    {
        return int.Parse(GetProperty("PayId",id));
    }

}
