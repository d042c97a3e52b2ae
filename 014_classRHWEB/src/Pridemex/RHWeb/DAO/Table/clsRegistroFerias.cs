/*
 * Holds one record of two period dates, several day counts, a status code with a separate status
 * text, a matricula id and an observation text. The nullable-typed properties map a null
 * assignment to a default (0 or the current time), so their getters never return null.
 */
using System;
using System.Web;

namespace Pridemex.RHWeb.DAO.Table
{
    public class clsRegistroFerias
    {
        private int _mid_RegistroFerias;
        /// <summary>
        /// Each date defaults to the time the object is created, so an unassigned period starts and
        /// ends at about that moment.
        /// </summary>
        private DateTime _mdt_PeriodoDe = DateTime.Now;
        private DateTime _mdt_PeriodoAte = DateTime.Now;
        private int _mqtd_MaxDias = 0;
        private int _mqtd_DiasConcedidos = 0;
        private int _mqtd_SaldoDias = 0;
        private int _mqtd_Ausencias = 0;
        private int _mcd_Situacao = 0;
        private int _mid_Matricula = 0;
        private string _mds_Observacao = "";

        public clsRegistroFerias()
        {
        }

        /// <summary>
        /// The getter wraps the int and so never returns null. Assigning null stores 0, so a caller
        /// cannot tell a cleared id from an explicit 0.
        /// </summary>
        public int? pid_RegistroFerias
        {
            get { return _mid_RegistroFerias; }
            set { _mid_RegistroFerias = value == null ? 0 : value.Value; }
        }

        public DateTime? pdt_PeriodoDe
        {
            get { return _mdt_PeriodoDe; }
            // A null value becomes the time of this assignment, not the time the object was
            // created.
            set { _mdt_PeriodoDe = value == null ? DateTime.Now : value.Value; }
        }
        public DateTime? pdt_PeriodoAte
        {
            get { return _mdt_PeriodoAte; }
            set { _mdt_PeriodoAte = value == null ? DateTime.Now : value.Value; }
        }
        public int? pqtd_MaxDias 
        {
            get { return _mqtd_MaxDias; }
            set { _mqtd_MaxDias = value == null ? 0 : value.Value; }
        }
        public int? pqtd_DiasConcedidos
        {
            get { return _mqtd_DiasConcedidos; }
            set { _mqtd_DiasConcedidos = value == null ? 0 : value.Value; }
        }
        public int? pqtd_SaldoDias
        {
            get { return _mqtd_SaldoDias; }
            set { _mqtd_SaldoDias = value == null ? 0 : value.Value; }
        }
        public int? pqtd_Ausencias
        {
            get { return _mqtd_Ausencias; }
            set { _mqtd_Ausencias = value == null ? 0 : value.Value; }
        }
        /// <summary>
        /// Unlike the nullable properties, this one has no null mapping, so null is stored and
        /// returned as given.
        /// </summary>
        public string pds_Observacao
        {
            get { return _mds_Observacao; }
            set { _mds_Observacao = value; }
        }
        public int? pcd_Situacao
        {
            get { return _mcd_Situacao; }
            set { _mcd_Situacao = value == null ? 0 : value.Value; }
        }
        private string _mds_Situacao = "";
        /// <summary>
        /// This text is kept apart from pcd_Situacao, and neither setter updates the other, so the
        /// two can disagree.
        /// </summary>
        public string situacao
        {
            get {return  _mds_Situacao; }
            set { _mds_Situacao = value; }
        }
        
        
        public int? pid_Matricula
        {
            get { return _mid_Matricula; }
            set { _mid_Matricula = value == null ? 0 : value.Value; }
        }
    }
}
