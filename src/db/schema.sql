-- 中央控制器数据库结构，本地库与云端库共用，可重复执行：
--   mysql parking_local < src/db/schema.sql
--   mysql parking_remote < src/db/schema.sql
-- 时间均以文本 'yyyy-MM-dd HH:mm:ss' 保存，程序按字符串读取与比较。

-- 停车记录
CREATE TABLE IF NOT EXISTS parkingrecords (
    parkingRecordsID INT AUTO_INCREMENT PRIMARY KEY,
    userID INT,
    numberPlate VARCHAR(20),
    parkingSpaceID INT,
    garageID INT,
    parkingRecordsState INT,
    realParkTime VARCHAR(19),
    realGetTime VARCHAR(19),
    receiptNum INT,
    parkingPrice INT,
    paymentStatus INT
) DEFAULT CHARSET=utf8mb4;

-- 车辆状态与会员信息，monthCardType 0 为非会员
CREATE TABLE IF NOT EXISTS vehicle (
    numberPlate VARCHAR(20) PRIMARY KEY,
    vehicleTypeID INT,
    vehiclepParkState INT,
    parkingRecordsID INT,
    parkingSpaceID INT,
    garageID INT,
    orderRecordsID INT,
    monthCardType INT UNSIGNED NOT NULL DEFAULT 0,
    monthCardTime VARCHAR(19)
) DEFAULT CHARSET=utf8mb4;

-- 车位
CREATE TABLE IF NOT EXISTS parkingspace (
    parkingSpaceID INT PRIMARY KEY,
    parkingSpaceX INT,
    parkingSpaceY INT,
    parkingSpaceZ INT,
    parkingSpaceState INT
) DEFAULT CHARSET=utf8mb4;

-- 车库属性
CREATE TABLE IF NOT EXISTS garageproperties (
    garageID INT PRIMARY KEY,
    currentBookableSpace INT
) DEFAULT CHARSET=utf8mb4;

-- 终端上传的号牌头编码与省份简称的对应
CREATE TABLE IF NOT EXISTS numberplatemapping (
    mappedString VARCHAR(8) PRIMARY KEY,
    NumberPlateHeader VARCHAR(8)
) DEFAULT CHARSET=utf8mb4;

-- 用户，userID 1 为非注册用户的停车记录所用
CREATE TABLE IF NOT EXISTS user (
    userID INT PRIMARY KEY
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS usercarrelation (
    userID INT,
    numberPlate VARCHAR(20),
    PRIMARY KEY (userID, numberPlate)
) DEFAULT CHARSET=utf8mb4;

-- 收费策略，schemeType 见 PaymentSchemeType(0 按时，1 按次过夜，2 分时段)
CREATE TABLE IF NOT EXISTS paymentscheme (
    paymentSchemeID INT PRIMARY KEY,
    schemeType INT NOT NULL,
    chargeInterval INT NOT NULL,
    freeTime INT NOT NULL,
    firstChargeTime INT NOT NULL,
    firstCharge INT NOT NULL,
    intervalCharge INT NOT NULL,
    upperBound INT NOT NULL,
    eachCharge INT NOT NULL,
    overnightCharge INT NOT NULL,
    startChargeTime VARCHAR(20) NOT NULL,
    endChargeTime VARCHAR(20) NOT NULL,
    chargeStandard INT NOT NULL,
    monthCardCharge INT NOT NULL,
    seasonCardCharge INT NOT NULL,
    halfYearCardCharge INT NOT NULL,
    yearCardCharge INT NOT NULL,
    bookCharge INT NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- 广告列表
CREATE TABLE IF NOT EXISTS advert (
    advertID INT AUTO_INCREMENT PRIMARY KEY,
    advertName VARCHAR(255),
    advertAddress VARCHAR(1024)
) DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO user (userID) VALUES (1);

INSERT IGNORE INTO paymentscheme VALUES (1, 0, 1, 0, 1, 5, 2, 50, 10, 20, '08:00', '20:00', 3, 300, 800, 1500, 2800, 5);
