namespace IsokorbKST.Properties {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class NormResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NormResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IsokorbKST.Properties.NormResources", typeof(NormResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen 
        ///   Threads für alle Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \begin{equation}\small C_{D,Rd} = 1,m \displaystyle \cdot \left( \frac{{\sum {A_{i,V,y}} \cdot W_i^3}}{{\sum {A_{i,V,y}} \cdot W_i^2}} \right) \cdot \left( {\frac{{k \cdot h - \sum {({x_{m,sup}} \cdot A_{v,i,con,sup,D}^{'} + {x_{m,inf}} \cdot A_{v,i,con,inf,D}^{'})} }}{{\sum {A_{i,V,y}} \cdot W_i^2}}} \right)^3  \cdot {k_\alpha }\end{equation} \begin{equation}\small = 1,m \displaystyle \cdot \left( \frac{{...ähnelt.
        /// </summary>
        public static string C_sub_D_Rd {
            get {
                return ResourceManager.GetString("C_sub_D_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle C_{N,Rd} = 2,0 \cdot A_{DN} \cdot \frac{{A_{i,N,y}}}{{\sum {A_{i,N,y}} }} \cdot k_\alpha \cdot k_\beta \cdot \left( {1 + \frac{{1,10}}{{\sqrt {\frac{{\min (z_x;z_y)}}{{1 + 1,m \cdot \left( {\frac{d}{t}} \right)}}} }}} \right) \cdot \frac{{d_n \cdot s_x }}{2} + \frac{{G_{do} }}{{\sqrt {A_{DN} } }} \cdot d_n \cdot s_x \ähnelt.
        /// </summary>
        public static string C_sub_N_Rd {
            get {
                return ResourceManager.GetString("C_sub_N_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \begin{equation}\displaystyle {C_{V,Rd}} = {\alpha _a} \cdot {\left( {{d_n}} \right)^{0,1}} \cdot {\left( {{s_x}} \right)^{ - 0,16}} \cdot {\left( {{\beta _F}} \right)^{0,14}} \cdot {\left( {\frac{{{f_{ck}}}}{{25}}} \right)^{0,12}}\end{equation} \begin{equation}\displaystyle \displaystyle  \cdot \left( {1 + \frac{{{G_{do}}/{n_{MA}}}}{{{f_{ck}} \cdot d_n^2}}} \right)\end{equation} ähnelt.
        /// </summary>
        public static string C_sub_V_Rd {
            get {
                return ResourceManager.GetString("C_sub_V_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \begin{equation}\displaystyle {V_{Rd,y}} = \sum A_{i,V,y} \cdot {k_{i,\alpha }} \cdot \min ({C_{i,V,Rd}};N_{i,Rd,s}) \cdot \frac{{{W_i}}}{h}\end{equation}.
        /// </summary>
        public static string C_sub_V_y_Rd {
            get {
                return ResourceManager.GetString("C_sub_V_y_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \begin{equation}\displaystyle C_{VD,Rd} = \frac{1}{4} \cdot \frac{1}{{k + 1}} \cdot C_{V,Rd} \cdot A_{DV}\end{equation} ähnelt.
        /// </summary>
        public static string C_sub_VD_Rd {
            get {
                return ResourceManager.GetString("C_sub_VD_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \begin{equation}\displaystyle C_{VZ,Rd} = 1,05 \cdot A_{DV} \cdot \frac{{{A_{i,V,x}}}}{{\sum {{A_{i,V,x}}} }} \cdot k_\alpha  \cdot k_\beta  \cdot \left( {1 + \frac{{0,18}}{{\sqrt {\frac{{{z_x}}}{{1 + 1.m \cdot \left( {\frac{d}{t}} \right)}}} }}} \right)\end{equation} \begin{equation}\displaystyle \displaystyle  \cdot \frac{{{d_n} \cdot {s_x}}}{2} + \frac{{{G_{do}}}}{{\sqrt {{A_{DV}} \cdot \left( {1 + \frac{{z_x ...
        /// </summary>
        public static string C_sub_VZ_Rd {
            get {
                return ResourceManager.GetString("C_sub_VZ_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle 1 - {V_{Ed}}/{V_{Rd,y}} ähnelt.
        /// </summary>
        public static string C_sub_Z_Ed {
            get {
                return ResourceManager.GetString("C_sub_Z_Ed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \begin{equation}\displaystyle \frac{{{C_{V,Rd}}}}{{{C_{N,Rd}}}}\end{equation} ähnelt.
        /// </summary>
        public static string C_sub_Z_Rd {
            get {
                return ResourceManager.GetString("C_sub_Z_Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle 1 - {C_{VD,Ed}}/{C_{VD,Rd}} ähnelt.
        /// </summary>
        public static string C_sub_ZD_Ed {
            get {
                return ResourceManager.GetString("C_sub_ZD_Ed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle Ed ähnelt.
        /// </summary>
        public static string Ed {
            get {
                return ResourceManager.GetString("Ed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle E_{mail} ähnelt.
        /// </summary>
        public static string Emailadresse {
            get {
                return ResourceManager.GetString("Emailadresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die , Beispiel-Text Stahl ähnelt.
        /// </summary>
        public static string EmailBetreffStahl {
            get {
                return ResourceManager.GetString("EmailBetreffStahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle\\ k_{ausnutzgsgrad} ähnelt.
        /// </summary>
        public static string KürzelAusnutzungsgrad {
            get {
                return ResourceManager.GetString("KürzelAusnutzungsgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle {M_{Ed,STP}} ähnelt.
        /// </summary>
        public static string M_Ed_STP {
            get {
                return ResourceManager.GetString("M_Ed_STP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle {M_{Rd,STP}} ähnelt.
        /// </summary>
        public static string M_Rd_STP {
            get {
                return ResourceManager.GetString("M_Rd_STP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle M_{y,ed} ähnelt.
        /// </summary>
        public static string Myed {
            get {
                return ResourceManager.GetString("Myed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle M_{z,ed} ähnelt.
        /// </summary>
        public static string Mzed {
            get {
                return ResourceManager.GetString("Mzed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle N_{GS,ED} ähnelt.
        /// </summary>
        public static string N_GS_ED {
            get {
                return ResourceManager.GetString("N_GS_ED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle {N_{Ed}} ähnelt.
        /// </summary>
        public static string NEd {
            get {
                return ResourceManager.GetString("NEd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle N_{x,ed} ähnelt.
        /// </summary>
        public static string Nxed {
            get {
                return ResourceManager.GetString("Nxed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle Rd ähnelt.
        /// </summary>
        public static string Rd {
            get {
                return ResourceManager.GetString("Rd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle V_{y,ed} ähnelt.
        /// </summary>
        public static string Vyed {
            get {
                return ResourceManager.GetString("Vyed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die \displaystyle V_{z,ed} ähnelt.
        /// </summary>
        public static string Vzed {
            get {
                return ResourceManager.GetString("Vzed", resourceCulture);
            }
        }
    }
}
