/*
 * Holds one nr_qtd_meses value; assigning null stores 0, so the getter never returns null.
 */
namespace asp.Table
{
	public class clsPARAMETROS
	{
		private int? _mnr_qtd_meses = 0;


    
		public clsPARAMETROS()
		{
		}
        public int? pnr_qtd_meses
        {
            get { return _mnr_qtd_meses; }
            set { _mnr_qtd_meses = (value == null ? 0 : value); }
        }
	}
}
