/*
 * Serializable record of a collected Shimeji. Id and Total are stored XORed with a fixed constant
 * and restored by their getters; FirstHarvestDate is kept as is.
 */
namespace Ralsafen.Data.Model.User
{
    using System;

    [Serializable]
    public class Shimeji
    {

        private int _id;
        private DateTime _first_harvest_date;
        private int _total;

        public int Id
        {
            get { return _id ^ 1043915; }
            set { _id = value ^ 1043915; }
        }
        public DateTime FirstHarvestDate
        {
            get { return _first_harvest_date; }
            set { _first_harvest_date = value; }
        }
        public int Total
        {
            get { return _total ^ 1043915; }
            set { _total = value ^ 1043915; }
        }
    }
    
}
