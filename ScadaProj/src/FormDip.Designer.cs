namespace ScadaProj
{
    partial class FormDip
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewDip = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDip)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewDip
            // 
            this.dataGridViewDip.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewDip.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDip.Location = new System.Drawing.Point(2, 1);
            this.dataGridViewDip.Name = "dataGridViewDip";
            this.dataGridViewDip.Size = new System.Drawing.Size(378, 335);
            this.dataGridViewDip.TabIndex = 0;
            // 
            // FormDip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 337);
            this.Controls.Add(this.dataGridViewDip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDip";
            this.Text = "Описание дип-переключателей ";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDip)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewDip;

         #region Текст - Дип переключатели

        private readonly string[] stBs1 = new string[] { 
            "S2.1 Выбор второго канала (RS485_2/Радиоканал)",
            "S2.2 Выбор порта подключаемого к вышестоящей системе. (Касается только режима - шлюз)",
            "S2.3 Режим раздачи адресов",
            "S2.4 Шлюз/ретранслятор",
            "S2.5 Топология радиосети линия/звезда Таймаут ожидания ответа от ведомого и время реакции на потерю связи (таймауты 10с/0,1с, 100с/4с)(медленный обмен через GSMмодем)",
            "S2.6 Адрес по радиоретранслятору двойной/одинарный",
            "S2.7 Скорость БС-01 по RS485_1",
            "S2.8 Режим шлюз-ретранслятор/ПДЕ"
        };

        private readonly string[] stBs2 = new string[] { 
            "Если S2.8 = ON \r\nON –   RS485_2 \r\nOFF – Радиоканал.",
            "Если S2.8 = ON \r\nON – верх  RS485_2 или радио \r\nOFF – верх  RS485_1",
            "ON – режим включен \r\nOFF – режим выключен",
            "Если S2.8 = ON \r\nON –  шлюз \r\nOFF – ретранслятор.",
            "ON –  линия и (таймауты 10с, 100с) медленный обмен через GSMмодем \r\nOFF – звезда и таймауты 0,1с, 4с",
            "Если S2.8 = ON \r\nON –  двойной \r\nOFF – одинарный",
            "Если S2.8 = ON \r\nON –  115200 \r\nOFF – автовыбор скорости включен",
            "ON – режим включен(шлюз-ретранслятор) \r\nOFF – режим выключен(ПДЕ)"
        };

        private readonly string[] stPd_e1 = new string[] { 
            "S2.1 Ведущий/Ведомый ",
            "S2.2 Скорость ведущего по RS485_1",
            "S2.3 Режим раздачи адресов",
            "S2.4 Радио вкл/выкл",
            "S2.5 Топология радиосети линия/звезда Таймаут ожидания ответа от ведомого и время реакции на потерю связи (таймауты 10с/0,1с, 100с/4с)(медленный обмен через GSMмодем)",
            "S2.6 Звуковая и световая сигнализация на потерю связи",
            "S2.7 Радио ведущий/ведомый",
            "S2.8 Режим шлюз-ретранслятор/ПДЕ"
        };

        private readonly string[] stPd_e2 = new string[] { 
            "Если S2.8 = OFF \r\nON –  Ведущий \r\nOFF – Ведомый .",
            "Если S2.8 = OFF \r\nON – 57600 \r\nOFF – 115200",
            "ON – режим включен \r\nOFF – режим выключен",
            "Если S2.8 = OFF \r\nON –  Радио вкл \r\nOFF – Радио выкл.",
            "ON –  линия и (таймауты 10с, 100с) медленный обмен через GSMмодем \r\nOFF – звезда и таймауты 0,1с, 4с",
            "Если S2.8 = OFF \r\nON –  нет \r\nOFF – есть",
            "Если S2.8 = OFF \r\nON –  ведущий \r\nOFF – ведомый",
            "ON – режим (шлюз-ретранслятор) \r\nOFF – режим (ПДЕ)"
        };

        private readonly string[] stBrvBur1 = new string[] { 
            "S2.1 Кнопка «Контроль» используется для получения адреса от ведущего.",
            "S2.2  Кнопка «Тест» используется для выдачи сообщения в журнал БСУ-КЕ"
        };

        private readonly string[] stBrvBur2 = new string[] { 
            "ON \r\nOFF",
            "ON – выдача сообщения \r\nOFF"
        };

        private readonly string[] stSzBsu1 = new string[] { 
            "S2.1 Ведущий/Ведомый ",
            "S2.2 Тип клапана",
            "S2.3 Режим раздачи адресов",
            "S2.4 Наличие клапана",
            "S2.5 Однопороговый/двупороговый",
            "S2.6 Скорость ведущего по RS485_1",
            "S2.7 Тип входа",
            "S2.8 Энергонезависимый",
            "S1.1 Радио вкл/выкл ",
            "S1.2 Топология радиосети линия/звезда",
            "S1.3 Звуковая и световая сигнализация на потерю связи",
            "S1.4 Радио ведущий/ведомый"
        };

        private readonly string[] stSzBsu2 = new string[] { 
            "ON –  Ведущий \r\nOFF – Ведомый",
            "ON – КЗГМ \r\nOFF – КЗЭУГ",
            "ON – режим включен \r\nOFF – режим выключен",
            "ON –  есть \r\nOFF – нет",
            "ON – однопорог. \r\nOFF – двупорог.",
            "ON – 57600 \r\nOFF – 115200",
            "ON –  ИП \r\nOFF – Норм.-замк. контакт",
            "ON – да \r\nOFF – нет",
            "ON –  Радио вкл \r\nOFF – Радио выкл. ",
            "ON –  линия \r\nOFF – звезда",
            "ON –  нет \r\nOFF – есть",
            "ON –  ведущий \r\nOFF – ведомый"
        };
        #endregion Текст - Дип переключатели
    }
}
