/*
 * Byte-backed enums give names to small numeric codes for bank accounts, barcodes, current
 * accounts and their transactions, depots, e-documents, discounts and charges, cash boxes, credit
 * terms and exchange-rate handling. None of them has methods or state. A member's number comes
 * from its position, starting at 0, unless it is set explicitly. Only FasonFaturasi,
 * BankadanKapanacak, KasadanKapanacak and DovizAlis carry explicit values. Because the underlying
 * type is byte, every value has to fit in 0 to 255, and casting any byte gives an enum value even
 * when no member has that number.
 */
namespace Domain.Dorlaria.Constants
{
    // https://docs.dorlaria.com.tr/index.php/BankaHesap
    public enum BankaHesapTipi : byte
    {
        /// <summary>
        /// Mevduat is 0 and Kredi is 1, so a field of this type that was initialized to zero reads
        /// as Mevduat.
        /// </summary>
        Mevduat,
        Kredi
    }

    // https://docs.dorlaria.com.tr/index.php/Barkod
    public enum BarkodBaglantiTipi : byte
    {
        /// <summary>
        /// Seven members numbered 0 to 6 by position, from StokBarkodu = 0 to SabitKiymetBarkodu =
        /// 6.
        /// </summary>
        StokBarkodu,
        PaketBarkodu,
        AsortiBarkodu,
        StokDetayBarkodu,
        HediyeCekiBarkodu,
        HediyeKartiBarkodu,
        SabitKiymetBarkodu
    }

    // https://docs.dorlaria.com.tr/index.php/Barkod
    public enum BarkodIcerikBilgisiTuru : byte
    {
        /// <summary>
        /// Four members, 0 to 3. This is the range that BarcodeContentBetween quotes in the message
        /// constants.
        /// </summary>
        Kod,
        KodMiktar,
        KodBirimFiyat,
        KodTutar
    }

    // https://docs.dorlaria.com.tr/index.php/Barkod
    public enum BarkodTipi : byte
    {
        /// <summary>
        /// Six members, 0 to 5. This is the range that BarcodeTypeBetween quotes.
        /// </summary>
        Ean13,
        Ean8,
        Ascii,
        Upca,
        Upce,
        Code39
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum BaslangicTarihiTipi : byte
    {
        /// <summary>
        /// Tanimsiz takes 0, so a default or unset value reads as undefined and not as a real start
        /// type. EBelgeIslemTuru, EFaturaMukellefiyetTipi and EIslemTuru use the same layout.
        /// </summary>
        Tanimsiz,
        IlkKurulus,
        YeniNeviBaslangici,
        TasfiyeHaliBaslangici
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum BitisTarihiTipi : byte
    {
        /// <summary>
        /// Tanimsiz = 0 and Yok = 1 are separate values, so "undefined" and "none" are not
        /// interchangeable here.
        /// </summary>
        Tanimsiz,
        Yok,
        EskiNeviKapanisi,
        TasfiyeHali,
        TasfiyeHaliBitisi
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum CariBaglantiTipi : byte
    {
        /// <summary>
        /// Nine members, 0 to 8, with BagliOrtaklik last at 8.
        /// </summary>
        Musteri,
        Satici,
        DigerCari,
        Dagiticilar,
        Bayi,
        HedefMusteri,
        HedefBayi,
        AltBayi,
        BagliOrtaklik
    }

    // https://docs.dorlaria.com.tr/index.php/CariHareket
    public enum CariHareketEvrakTipi : byte
    {
        /// <summary>
        /// This enum has 139 members, numbered 0 to 138 by position alone, so MalKabulVerilenSip is
        /// 138. Inserting or reordering a member would shift every later number. Adding at the end
        /// keeps the existing values, and a byte leaves room up to 255.
        /// </summary>
        AlisFaturasi,
        TahsilatMakbuzu,
        KasaTahsilatFisi,
        SenetGirisBordrosu,
        CekGirisBordrosu,
        PortfoydekiCekKarsiligiNakitKasaTahsilatMakbuzu,
        PortfoydekiSenetKarsiligiNakitTahsilatMakbuzu,
        BankadanKasayaNakitCekmeMakbuzu,
        KasadanBankayaNakitYatirmaMakbuzu,
        KrediVirmanFisi,
        KrediKabulFisi,
        TakasCekCikisBordrosu,
        TakasCekKarsiliksizIadeBordrosu,
        TakasCekIadeBordrosu,
        TakasCekOdemeBordrosu,
        TahsileSenetCikisBordrosu,
        TahsildenProtestoluPortfoyeSenetIadeBordrosu,
        TahsilSenetIadeBordrosu,
        TahsildekiSenetOdemeBordrosu,
        TeminataCekCikisBordrosu,
        TeminatCekKarsiliksizIadeBordrosu,
        TeminatCekIadeBordrosu,
        TeminattakiCekOdemeBordrosu,
        TeminataSenetCikisBordrosu,
        TeminatdanProtestoluPortfoyeSenetIadeBordrosu,
        TeminatSenetIadeBordrosu,
        TeminatSenetOdemeBordrosu,
        VerilenFirmaCekiOdemeBordrosu,
        VerilenFirmaSenediOdemeBordrosu,
        AcilisFisi,
        DegerliKagitlarAcilisFisi,
        BorcDekontu,
        AlacakDekontu,
        GenelVirmanDekontu,
        GelenHavale,
        GonderilenHavale,
        BankadanFirmaSenetOdeme,
        KasaMasrafFisi,
        BankadanFirmaCekOdeme,
        ProtestoluSenetIadeGirisBordrosu,
        KarsiliksizCekIadeGirisBordrosu,
        MevduatCekKarsiliksizIade,
        MevduatSenetprotIade,
        CekIadeGirisBordrosu,
        SenetIadeGirisBordrosu,
        ProtestoluSenetIadeCikisBordrosu,
        KarsiliksizCekIadeCikisBordrosu,
        CekIadeCikisBordrosu,
        SenetIadeCikisBordrosu,
        KasadanKendiOdemeEmrimiziKapatma,
        BankadanKendiOdemeEmrimiziKapatma,
        FirmaKrediKartiOdeme,
        KasadanMusteriOdemeSozuKapatma,
        BankadanMusteriOdemeSozuKapatma,
        CariHesapKrediKartiOdeme,
        GirisGiderMakbuzu,
        GirisSerbestMeslekMakbuzu,
        MusteriSaticiVirmanDekontu,
        BankalarVirmanDekontu,
        KurFarkiVirmanDekontu,
        PosSatisVirmanDekontu,
        StokGiderPusulasi,
        KarsiliksizPortfoydenPortfoyeTransfer,
        SatisFaturasi,
        TediyeMakbuzu,
        KasaTediyeFisi,
        SenetCikisBordrosu,
        CekCikisBordrosu,
        ProtestoluPortfoydekiSenetKarsiligiNakit,
        KarsiliksizPortfoydekiCekKarsiligiNakit,
        KasalarArasiCekTransferBordrosu,
        KasalarArasiSenetTransferBordrosu,
        KasalarArasiKarsiliksizCekTransferBordrosu,
        KasalarArasiProtestoluSenetTransferBordrosu,
        KarsiliksizCikanCekTransferBordrosu,
        OdenmeyenSenetTransferBordrosu,
        AcilisCekPortfoyeGirisBordrosu,
        KrediKartiMasrafVirmanDekontu,
        BankadaTahsildekiSenediCariyeIadeBordrosu,
        BankadaTeminattakiSenediCariyeIadeBordrosu,
        BankadaTahsildekiCekiCariyeIadeBordrosu,
        BankadaTeminattakiCekiCariyeIadeBordrosu,
        OdemeEmriGirisBordrosu,
        OdemeEmriCikisBordrosu,
        BankadaTahsildekiProtestoluSenediCariyeIadeBordrosu,
        BankadaTeminattakiProtestoluSenediCariyeIadeBordrosu,
        BankadaTahsildekiKarsiliksizCekiCariyeIadeBordrosu,
        BankadaTeminattakiKarsiliksizCekiCariyeIadeBordrosu,
        SatisSerbestMeslekMakbuzu,
        DovizAlisBelgesi,
        DovizSatisBelgesi,
        GrupSirketlerArasiVirmanDekontu,
        FirmaHavaleEmriKapatma,
        MusteriHavaleSozuKapatma,
        PersonelTahakkukVirmanDekontu,
        IthalatMasrafYansitmaDekontu,
        FinansalKiralamaSozlesmeEvragi,
        CariVadeFarkiSifirlamaFisi,
        TahsilEdilenAvansMakbuzu,
        OdenenAvansMakbuzu,
        CariBorcDekontu,
        CariAlacakDekontu,
        CariDegerliKagitDegerlemeVirmanDekontu,
        MusteriKrediKartiIadeCikisBordrosu,
        BankalarArasiKrediKartiTransferi,
        AlternatifDovizDonusumFarkiVirmanDekontu,
        AmortismanGiderlestirmeVirmanDekontu,
        HizmetMaliyetiYansitmaVirmanDekontu,
        KrediSozlesmesiKabulFisi,
        KrediSozlesmesiTaksitOdemeFisi,
        KasalarArasiVirmanDekontu,
        KrediKabulVirmanDekontu,
        KrediGeriOdemeVirmanDekontu,
        KrediGiderTahakkukuDekontu,
        KrediAnaParaVadesiDegisimDekontu,
        KrediGiderVadesiDegisimDekontu,
        DonemselHizmetGiderlestirmeGelirlestirmeDekontu,
        DonemselHizmetGelecekYildanGelecekAyaAktarmaDekontu,
        FirmaKrediKartiIadeGirisBordrosu,
        TeminatMektubuGirisBordrosu,
        TeminatMektubuCikisBordrosu,
        DepozitoGirisBordrosu,
        DepozitoCikisBordrosu,
        DepozitoCekleriPortfoyeTransfer,
        DepozitoSenetleriPortfoyeTransfer,
        TeminatMektubuIadeCikisBordrosu,
        TeminatMektubuIadeGirisBordrosu,
        DepozitoIadeCikisBordrosu,
        DepozitoIadeGirisBordrosu,
        OdendidenTahsileMusteriKrediKartiIadeBordrosu,
        FirmaReelKrediKartiKesinlestirmeVirmanDekontu,
        FirmaReelKrediKartiOdemeVirmanDekontu,
        MusteriOdemeSozuIadeCikisBordrosu,
        KismenOdenenSenetTransferBordrosu,
        MusteriHavaleSozuIadeCikisBordrosu,
        KismenOdenenCekKasalariArasiTransfer,
        KismenOdenenKarsiliksizCekKasalariArasiTransfer,
        StoktanDemirbasaVirmanDekontu,
        MalKabulVerilenSip
    }

    // https://docs.dorlaria.com.tr/index.php/CariHareket
    public enum CariHareketHareketCinsi : byte
    {
        /// <summary>
        /// Forty-two members, 0 to 41, with FirmaReelKrediKarti at 41.
        /// </summary>
        Nakit,
        MusteriCeki,
        MusteriSenedi,
        FirmaCeki,
        FirmaSenedi,
        Dekont,
        ToptanFatura,
        PerakendeFaturasi,
        HizmetFaturasi,
        SerbestMeslekMakbuzu,
        VadeFarkiFaturasi,
        KurFarkiFaturasi,
        /// <summary>
        /// The explicit 12 is the same value position would give, since KurFarkiFaturasi is 11.
        /// Counting continues from here, so DisTicaretFaturasi is 13.
        /// </summary>
        FasonFaturasi = 12,
        DisTicaretFaturasi,
        DemirbasFaturasi,
        DegerFarkiFaturasi,
        CariAcilis,
        MusteriHavaleSozu,
        MusteriOdemeSozu,
        MusteriKrediKarti,
        FirmaHavaleEmri,
        FirmaOdemeEmri,
        FirmaKrediKarti,
        VadeFarkiSifirlama,
        HalFaturasi,
        MustahsilFatura,
        StokGiderPusulasi,
        GiderMakbuzu,
        IthalatMasrafFaturasi,
        GumrukBeyannamesi,
        FinansalKiralamaSozlesmesi,
        FinansalKiraFaturasi,
        /// <summary>
        /// Takes value 32 and holds that slot, so AvansMakbuzu stays at 33 and FirmaReelKrediKarti
        /// at 41.
        /// </summary>
        FUTURE_2,
        AvansMakbuzu,
        MustahsilDegerFarkiFaturasi,
        KabzimalFaturasi,
        HediyeCekiFaturasi,
        MusteriTeminatMektubu,
        FirmaTeminatMektubu,
        DepozitoCeki,
        DepozitoSenedi,
        FirmaReelKrediKarti
    }
    // https://docs.dorlaria.com.tr/index.php/CariHareket
    public enum CariHareketHareketTipi : byte
    {
        /// <summary>
        /// Borc is 0 and Alacak is 1, so the default value is Borc.
        /// </summary>
        Borc,
        Alacak
    }

    // https://docs.dorlaria.com.tr/index.php/CariHareket
    public enum CariHareketPozisyonu : byte
    {
        /// <summary>
        /// Acik is 0 and Kapali is 1, so the default value is Acik.
        /// </summary>
        Acik,
        Kapali
    }

    // https://docs.dorlaria.com.tr/index.php/CariHareket
    public enum CariHareketTipi : byte
    {
        /// <summary>
        /// Five members, 0 to 4. The trailing comma after the last member has no effect on the
        /// numbering.
        /// </summary>
        MalVeHizmetAlinirVeSatilir,
        MalVeHizmetSadeceSatilir,
        MalVeHizmetSadeceAlinir,
        SadeceParasalHareketYapilir,
        CariHareketYapilmaz,
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum CariCinsi : byte
    {
        /// <summary>
        /// AcikHesap is 0 and CariPersoneldenKapanacak is 1 by position, followed by the explicit 2
        /// and 4. No member has 3, so a stored 3 casts to an unnamed value.
        /// </summary>
        AcikHesap,
        CariPersoneldenKapanacak,
        BankadanKapanacak = 2,
        KasadanKapanacak = 4
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum CariOdemeCinsi : byte
    {
        Serbest,
        Haftalik,
        Aylik,
        OnBesGunluk
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum CariOdemeTercihi : byte
    {
        /// <summary>
        /// The order here differs from CariHareketHareketCinsi. Here FirmaCeki is 2 and
        /// MusteriSenedi is 3, while there MusteriSenedi is 2 and FirmaCeki is 3. A cast between
        /// the two enums turns one instrument into the other, so conversions have to go by member
        /// name and not by number.
        /// </summary>
        Nakit,
        MusteriCeki,
        FirmaCeki,
        MusteriSenedi,
        FirmaSenedi,
        Havale,
        OdemeEmri,
        DogrudanHavale
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum CariPersonelTipi : byte
    {
        /// <summary>
        /// Three members, 0 to 2.
        /// </summary>
        SaticiEleman,
        SatinAlmaci,
        DigerEleman
    }

    /// <summary>
    /// Two members: Bilanco = 0 and Isletme = 1.
    /// </summary>
    public enum Defter : byte
    {
        Bilanco,
        Isletme
    }

    // https://docs.dorlaria.com.tr/index.php/Depo
    public enum DepoBOVeNakliyeFiyatTipi : byte
    {
        /// <summary>
        /// Four members, 0 to 3, that pair the exit or entry depot with a sales price or a purchase
        /// condition.
        /// </summary>
        CikisDepoSatisFiyati,
        GirisDepoSatisFiyati,
        CikisDepoSatinAlmaSarti,
        GirisDepoSatinAlmaSarti
    }

    // https://docs.dorlaria.com.tr/index.php/Depo
    public enum DepoEksiUyarTipi : byte
    {
        /// <summary>
        /// GenelAyarlar takes 0, so a default value here selects that member and not any of the
        /// three explicit behaviours.
        /// </summary>
        GenelAyarlar,
        DevamEt,
        UyarDevamEt,
        UyarDevamEtme
    }

    // https://docs.dorlaria.com.tr/index.php/Depo
    public enum DepoHareketTipi : byte
    {
        /// <summary>
        /// HareketGirilir is 0 and SadeceCikisYapilir is 3.
        /// </summary>
        HareketGirilir,
        HareketGirilemez,
        SadeceGirisYapilir,
        SadeceCikisYapilir
    }

    // https://docs.dorlaria.com.tr/index.php/Depo
    public enum DepoOtoSevkiyatFiyatTipi : byte
    {
        /// <summary>
        /// Three members, 0 to 2.
        /// </summary>
        MaliyetDegeri,
        SatisFiyati,
        SatisAlmaSartlari
    }

    // https://docs.dorlaria.com.tr/index.php/Depo
    public enum DepoTipi : byte
    {
        /// <summary>
        /// Seventeen members, 0 to 16. NakliyeDepo is 15 and KiralamaDepo is 16.
        /// </summary>
        MerkezDepo,
        SubeDepo,
        MagazaDepo,
        MarketDepo,
        SaticiDepo,
        GumrukDepo,
        MalKabulDepo,
        HamMaddeDepo,
        YariMamulDepo,
        UretimKoltukDepo,
        FasonDepo,
        MamulDepo,
        SevkDepo,
        KaliteKontrolDepo,
        KonsinyeDepo,
        NakliyeDepo,
        KiralamaDepo
    }

    //https://docs.dorlaria.com.tr/index.php/VergiDairesi
    public enum EBelgeIslemTuru : byte
    {
        /// <summary>
        /// Seven members, 0 to 6, with Tanimsiz at 0 and Fatura at 1.
        /// </summary>
        Tanimsiz,
        Fatura,
        EArsiv,
        EMustahsil,
        ESMM,
        ZRaporu,
        VergiMukellefiOlmayanFatura
    }

    /// <summary>
    /// Four members, 0 to 3, with AnaDoviziTL as the default.
    /// </summary>
    public enum EDefterDovizTipi : byte
    {
        AnaDoviziTL,
        AnaDoviziDovizli,
        AlternatifDoviziDovizli,
        DovizliNazimHesapTL
    }

    /// <summary>
    /// Four members, 0 to 3.
    /// </summary>
    public enum EFaturaCinsi : byte
    {
        TemelFatura,
        TicariFatura,
        YolcuBeraberindeFatura,
        Ihracat
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum EFaturaIslemTipi : byte
    {
        /// <summary>
        /// EFatura is 0 here, but EBelgeIslemTuru reserves 0 for Tanimsiz. A shared name therefore
        /// carries different numbers: EArsiv is 1 here and 2 there.
        /// </summary>
        EFatura,
        EArsiv,
        EIrsaliye,
        EMustahsil,
        ESMM,
        EZRaporu,
        EBilet,
        EYolcuListesi,
        EVergiMukellefiOlmayanFatura
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum EFaturaKabulRed : byte
    {
        /// <summary>
        /// Kabul is 0 and Red is 1, so a default value reads as Kabul.
        /// </summary>
        Kabul,
        Red
    }

    ////https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum EFaturaMukellefiyetTipi : byte
    {
        /// <summary>
        /// Eight members, 0 to 7, with Tanimsiz as the default.
        /// </summary>
        Tanimsiz,
        Eczane,
        Hastane,
        Optik,
        Medikal,
        Abonelik,
        MalHizmet,
        Diger
    }

    /// <summary>
    /// Three members: Tanimsiz = 0, EBelge = 1 and EArsiv = 2. EArsiv has the same number as in
    /// EBelgeIslemTuru.
    /// </summary>
    public enum EIslemTuru : byte
    {
        Tanimsiz,
        EBelge,
        EArsiv
    }

    /// <summary>
    /// Thirteen members, 0 to 12, with SerbestBolgeFaturasi last at 12.
    /// </summary>
    public enum FaturaBelgeTuru : byte
    {
        Fatura,
        MasrafListesi,
        PerakendeFis,
        ZRaporu,
        Navlun,
        Bilet,
        Police,
        Zeyilname,
        Fon,
        Kontrat,
        Mustahsil,
        Diger,
        SerbestBolgeFaturasi
    }

    /// <summary>
    /// Three members, 0 to 2.
    /// </summary>
    public enum FirmaIsletmeTipi : byte
    {
        MalKarHaddiToptanci,
        HizmetKarHaddi,
        AsgariGayriSafiHasilatZirai
    }

    //https://docs.dorlaria.com.tr/index.php/Stok
    public enum GarantiSureTipi : byte
    {
        Ay,
        Gun,
        Yil
    }

    /// <summary>
    /// Numbering runs from Pazartesi = 0 to Pazar = 6. System.DayOfWeek puts Sunday at 0, so a
    /// plain cast between the two enums does not line up.
    /// </summary>
    public enum Gunler : byte
    {
        Pazartesi,
        Sali,
        Carsamba,
        Persembe,
        Cuma,
        Cumartesi,
        Pazar
    }

    /// <summary>
    /// Three members, 0 to 2.
    /// </summary>
    public enum HalCariTipi : byte
    {
        Tuccar,
        Mustahsil,
        Ciftci
    }

    /// <summary>
    /// Fourteen members, 0 to 13, with KrediKartimiz last at 13.
    /// </summary>
    public enum HesapHizmetCinsleri : byte
    {
        Carimiz,
        CariPersonelimiz,
        Bankamiz,
        Hizmetimiz,
        Kasamiz,
        Giderimiz,
        MuhasebeHesabimiz,
        Personelimiz,
        Demirbasimiz,
        IthalatDosyamiz,
        FinansalSozlesmemiz,
        KrediSozlesmemiz,
        DonemselHizmetimiz,
        KrediKartimiz
    }

    // https://docs.dorlaria.com.tr/index.php/EImza
    public enum ImzaSahibi : byte
    {
        /// <summary>
        /// Kendisi is 0 and Musterisi is 1.
        /// </summary>
        Kendisi,
        Musterisi
    }

    // https://docs.dorlaria.com.tr/index.php/STOK_HAREKET
    public enum IskontoMasrafTipi : byte
    {
        /// <summary>
        /// Twenty-five members, 0 to 24. The first seven, 0 to 6, are general kinds. From
        /// Iskonto1Yuzde = 7 onward, each numbered discount or charge takes two consecutive values,
        /// a percentage and a percentage of the subtotal, ending with Masraf3AraTopYuzde = 24.
        /// </summary>
        BrutToplamdanYuzde,
        AraToplamdanYuzde,
        TutarIskontoMasraf,
        MiktarBasinaTutar,
        Miktar2BasinaTutar,
        Miktar3BasinaTutar,
        BedelsizMiktar,
        Iskonto1Yuzde,
        Iskonto1AraTopYuzde,
        Iskonto2Yuzde,
        Iskonto2AraTopYuzde,
        Iskonto3Yuzde,
        Iskonto3AraTopYuzde,
        Iskonto4Yuzde,
        Iskonto4AraTopYuzde,
        Iskonto5Yuzde,
        Iskonto5AraTopYuzde,
        Iskonto6Yuzde,
        Iskonto6AraTopYuzde,
        Masraf1Yuzde,
        Masraf1AraTopYuzde,
        Masraf2Yuzde,
        Masraf2AraTopYuzde,
        Masraf3Yuzde,
        Masraf3AraTopYuzde,
    }

    // https://docs.dorlaria.com.tr/index.php/Kasa
    public enum KasaTipi : byte
    {
        /// <summary>
        /// Eight members, 0 to 7, with NakitKasa as the default.
        /// </summary>
        NakitKasa,
        CekKasa,
        KarsiliksizCekKasa,
        SenetKasa,
        ProtestoluSenetKasa,
        VerilenSenetKasa,
        VerilenOdemeEmirleriKasa,
        MusteriOdemeSozleriKasa
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum KrediCinsi : byte
    {
        /// <summary>
        /// Six members, 0 to 5.
        /// </summary>
        KisaVadeliAcikKredi,
        KisaVadeliTeminatliKredi,
        UzunVadeliAcikKredi,
        UzunVadeliTeminatliKredi,
        EximKredileri,
        DigerKredi
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum KrediKartiTipi : byte
    {
        /// <summary>
        /// Three members, 0 to 2.
        /// </summary>
        KendiKrediKarti,
        BaskaBankaKrediKarti,
        BonusPuanKullanimi
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum KrediRiskLimitTipi : byte
    {
        /// <summary>
        /// Four members, 0 to 3.
        /// </summary>
        KrediVeRiskLimitineDahil,
        SadeceRiskLimitineDahil,
        SadeceTeminat,
        SadeceKrediLimitineDahil
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum KrediRiskLimitYuzdeHesabi : byte
    {
        /// <summary>
        /// GirileniAl is 0 and AldaraHesapla is 1.
        /// </summary>
        GirileniAl,
        AldaraHesapla
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum KrediRiskNeOlacak : byte
    {
        /// <summary>
        /// Three members, 0 to 2.
        /// </summary>
        RiskVeKrediTutarinaDahil,
        RiskTutarinaDahil,
        KrediTutarinaDahil
    }

    //https://docs.dorlaria.com.tr/index.php/Cari_Hesap
    public enum KurFarkiDegerleme : byte
    {
        /// <summary>
        /// Two members, 0 and 1. The trailing comma has no effect on the numbering.
        /// </summary>
        KurFarkiDegerlenmedi,
        KurFarkiHesabaIslendi,
    }

    //https://docs.dorlaria.com.tr/index.php/Depo
    public enum KurHesaplamaSekli : byte
    {
        /// <summary>
        /// Numbering starts at 1, so EfektifSatis is 4. The default value 0 names no member of this
        /// enum, and a field that was never set holds an unnamed value.
        /// </summary>
        DovizAlis = 1,
        DovizSatis,
        EfektifAlis,
        EfektifSatis
    }
}
